// Stands in for the mshtml interop assembly (Microsoft.mshtml.dll, Internet Explorer's DOM), which
// no registry serves. Only the interfaces and members that 006 (Valletor.SharpShooter.Core) and 016
// call are declared, with the shapes of the interop assembly. The objects behind them come from the
// browser (HtmlElement.DomElement, HtmlWindow.DomWindow, HtmlDocument.DomDocument); where no
// browser hands them out, the casts give null.
using System.Collections;

namespace mshtml
{
    public interface IHTMLElement
    {
        string innerHTML { get; set; }
        string innerText { get; set; }
        object getAttribute(string strAttributeName, int lFlags);
        void setAttribute(string strAttributeName, object AttributeValue, int lFlags = 1);
    }

    public interface IHTMLElementCollection : IEnumerable
    {
    }

    public interface IHTMLElement2
    {
        IHTMLElementCollection getElementsByTagName(string v);
    }

    public interface IHTMLDocument2
    {
        IHTMLElement body { get; }
    }

    public interface IHTMLFramesCollection2
    {
        object item(ref object pvarIndex);
    }

    public interface IHTMLWindow2
    {
        IHTMLFramesCollection2 frames { get; }
        IHTMLDocument2 document { get; }
        object execScript(string code, string language);
    }

    public interface IHTMLControlElement
    {
    }

    public interface IHTMLControlRange
    {
        void add(IHTMLControlElement item);
        bool execCommand(string cmdID, bool showUI, object value);
    }

    public interface DispHTMLInputElement
    {
        string type { get; set; }
        string value { get; set; }
        bool @checked { get; set; }
        void click();
    }

    public interface HTMLInputElement : DispHTMLInputElement
    {
    }

    public interface DispHTMLButtonElement
    {
        string type { get; set; }
        void click();
    }

    public interface HTMLButtonElement : DispHTMLButtonElement
    {
    }

    public interface DispHTMLAnchorElement
    {
        void click();
    }

    public interface HTMLAnchorElement : DispHTMLAnchorElement
    {
    }

    public interface DispHTMLFormElement
    {
        void submit();
    }

    public interface HTMLFormElement : DispHTMLFormElement
    {
    }

    public interface DispHTMLFrameElement
    {
        IHTMLWindow2 contentWindow { get; }
    }

    public interface HTMLFrameElement : DispHTMLFrameElement
    {
    }

    public interface DispHTMLBody
    {
        object createControlRange();
    }

    public interface HTMLBody : DispHTMLBody
    {
    }

    public interface DispHTMLDocument
    {
        IHTMLElement body { get; }
    }

    public interface HTMLDocument : DispHTMLDocument
    {
    }
}
