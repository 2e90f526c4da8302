namespace TreeGridSample
{
    public partial class TreeGridDefault
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager;

        protected global::Syncfusion.JavaScript.Web.TreeGrid Treegrid;
    }
}
