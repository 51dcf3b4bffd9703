// Stands in for SharpDevelop: namespaces the add-ins import (using directives) without naming
// a type from them; each holds only this marker so that the directives resolve.
namespace ICSharpCode.SharpDevelop.Dom { static class NamespaceMarker { } }
namespace ICSharpCode.SharpDevelop.Project.Dialogs { static class NamespaceMarker { } }
