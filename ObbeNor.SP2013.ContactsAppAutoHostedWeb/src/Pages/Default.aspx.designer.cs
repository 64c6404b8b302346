namespace ObbeNor.SP2013.ContactsAppAutoHostedWeb.Pages {
    public partial class Default {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.GridView gridContacts;
    }
}
