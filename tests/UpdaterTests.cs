using Xunit;

namespace Tests
{
    public class UpdaterTests
    {
        [Fact]
        public void Placeholder() { Assert.True(true); }
    }
}
