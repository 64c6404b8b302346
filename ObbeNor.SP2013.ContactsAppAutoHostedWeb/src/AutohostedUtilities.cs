/*
 * Builds a SQL connection to the app's own database for the current request. It reads the
 * SharePoint context token and SPHostUrl host web address from the request, opens a client context
 * for that host web, and asks AppInstance for the app database connection.
 */
using Microsoft.SharePoint.Client;
using System.Data.SqlClient;
using System.Web;

namespace ObbeNor.SP2013.ContactsAppAutoHostedWeb {
    public static class AutohostedUtilities {
        public static SqlConnection GetSqlAzureDatabaseConnection(HttpRequest request) {
            string contextToken = TokenHelper.GetContextTokenFromRequest(request);
            string hostWeb = request["SPHostUrl"];
            using (ClientContext clientContext = TokenHelper.GetClientContextWithContextToken(hostWeb, contextToken, request.Url.Authority)) {
                SqlConnection connection;
                bool sqlAzureDatabaseExists;
                AppInstance.TryGetAppDatabaseConnectionDirect(clientContext, out connection, out sqlAzureDatabaseExists);
                // The connection is returned closed, so a caller such as the contacts page can
                // take its connection string and open its own connection.
                if (connection.State != System.Data.ConnectionState.Closed) {
                    connection.Close();
                }

                return connection;
            }
        }
    }
}
