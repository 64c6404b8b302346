using ObbeNor.SP2013.ContactsAppAutoHosted.EF;
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ObbeNor.SP2013.ContactsAppAutoHostedWeb.Pages {
    public partial class Default : System.Web.UI.Page {
        protected void Page_Load(object sender, EventArgs e) {
            bindContacts();
        }

        private void bindContacts() {
      var connection = AutohostedUtilities.GetSqlAzureDatabaseConnection(Request);
      // Keeps the Entity Framework metadata from the ContactEntities config entry but swaps in the
      // provider string from the portal, so the model mapping stays fixed while the server and
      // credentials come from the add-in database.
      var builder = new System.Data.EntityClient.EntityConnectionStringBuilder(System.Configuration.ConfigurationManager.ConnectionStrings["ContactEntities"].ConnectionString);
      builder.ProviderConnectionString = connection.ConnectionString;
      using (var context = new ObbeNor.SP2013.ContactsAppAutoHosted.EF.ContactEntities(builder.ConnectionString)) {
        // ToList runs the query here, so every stored contact is loaded before binding and before
        // the context and its connection are disposed.
        gridContacts.DataSource = context.Contacts.ToList();
        gridContacts.DataBind();
      }
        }
    }
}
