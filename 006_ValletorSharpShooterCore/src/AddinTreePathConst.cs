/*
 * Add-in tree path constants, each built under the ROOT prefix.
 */
namespace Valletor.SharpShooter.Core
{
	public sealed class AddinTreePathConst
	{
		public const string ROOT = "/SharpShooter";
		public const string ContentBinding = ROOT + "/ContentBindings";
		public const string Function = ROOT + "/Function";
	}
}
