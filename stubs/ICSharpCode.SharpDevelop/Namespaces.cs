// Stands in for SharpDevelop: namespaces the add-ins import (using directives) without naming
// a type from them; each holds only this marker so that the directives resolve.
namespace ICSharpCode.SharpDevelop.Dom { static class NamespaceMarker { } }
namespace ICSharpCode.SharpDevelop.Dom.CSharp { static class NamespaceMarker { } }
namespace ICSharpCode.SharpDevelop.Project.Dialogs { static class NamespaceMarker { } }
namespace ICSharpCode.SharpDevelop.Gui.Pads { static class NamespaceMarker { } }
namespace ICSharpCode.SharpDevelop.Gui.OptionPanels { static class NamespaceMarker { } }
namespace ICSharpCode.SharpDevelop.Gui.ErrorView { static class NamespaceMarker { } }
namespace ICSharpCode.SharpDevelop.Services { static class NamespaceMarker { } }
namespace ICSharpCode.SharpDevelop.Util { static class NamespaceMarker { } }
namespace ICSharpCode.SharpDevelop.Pads { static class NamespaceMarker { } }
namespace ICSharpCode.SharpDevelop.DefaultEditor.Commands { static class NamespaceMarker { } }
namespace ICSharpCode.TextEditor.Document { static class NamespaceMarker { } }
namespace ICSharpCode.TextEditor.Actions { static class NamespaceMarker { } }
