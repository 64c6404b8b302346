/*
 * Reads every row of the Customers table through SQL Server and returns it as a DataSet, for
 * callers that reach this operation through the proxy mechanism. The args class carries only the
 * connection string, and Execute builds and disposes its own connection and adapter on each call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.SharePoint.UserCode;

namespace ObbeNor.SP2010.FullTrustProxy
{
    /// <summary>
    /// Serializable so an args instance can be passed across to the proxy operation.
    /// </summary>
    [Serializable]
    public class RetrieveNWindCustomersArgs : SPProxyOperationArgs
    {
        private string sqlConnectionString;

        public string SqlConnectionString
        {
            get { return sqlConnectionString; }
            set { sqlConnectionString = value; }
        }
    }

    public class RetrieveNWindCustomers : SPProxyOperation
    {
        /// <summary>
        /// Returns null when args is null or not a RetrieveNWindCustomersArgs; otherwise returns a
        /// new DataSet.
        /// </summary>
        public override object Execute(SPProxyOperationArgs args)
        {
            DataSet dataSet = null;
            RetrieveNWindCustomersArgs retrieveNWindCustomersArgs =
                args as RetrieveNWindCustomersArgs;

            if (retrieveNWindCustomersArgs != null)
            {
                using (SqlConnection sqlConnection =
                    new SqlConnection(retrieveNWindCustomersArgs.SqlConnectionString))
                {
                    using (SqlDataAdapter sqlDataAdapter =
                        new SqlDataAdapter("SELECT * FROM Customers",
                                            sqlConnection))
                    {
                        dataSet = new DataSet();
                        // Fill opens the closed connection itself and closes it afterwards, so no
                        // explicit Open call is needed.
                        sqlDataAdapter.Fill(dataSet);
                    }
                }
            }
            return dataSet;
        }
    }
}
