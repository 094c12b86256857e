using System;

namespace ConfigurationApp
{
    /// <summary>
    /// Stores connection strings and has a method to convert it to strings for OleDb connections.
    /// </summary>
    public class ConnectionUtil
    {
        /// <summary>
        /// Fields are public and start empty, so ToString throws until the instance, user name and
        /// database are all set.
        /// </summary>
        public string SqlInstance = String.Empty;
        public string SqlUsername = String.Empty;
        public string SqlPassword = String.Empty;
        public string SqlDatabase = String.Empty;
        public ConnectionUtil()
        {

        }

        /// <summary>
        /// Returns an OleDb connection string by concatenating the variables
        /// </summary>
        /// <returns>OleDb Connection String</returns>
        public override string ToString()
        {
            // SqlPassword is not checked, so an empty password is accepted and produces "Password
            // = ;" in the string.
            if (String.IsNullOrWhiteSpace(SqlInstance) || String.IsNullOrWhiteSpace(SqlUsername) || String.IsNullOrWhiteSpace(SqlDatabase))
            {
                throw new Exception("Malformed Connection String");
            }
            // The instance and database go in as is, so a value containing ";" would split into extra
            // keywords.
            var retorno = "Provider = SQLOLEDB; " +
                          "Data Source = " + SqlInstance +
                          ";Initial Catalog = " + SqlDatabase + "; " +
                          "User ID = " + Quote(SqlUsername) + "; " +
                          "Password = " + Quote(SqlPassword) + "; " +
                          "Pooling = False; " +
                          "Max Pool Size = 4000";
            return retorno;
        }
        public string ToCompanyString()
        {
            // Unlike ToString, this method does no validation, so empty fields still yield a
            // string; SqlDatabase is ignored in favour of DB_COMPANY.
            var retorno = "Provider = SQLOLEDB; " +
                          "Data Source = " + SqlInstance +
                          ";Initial Catalog = DB_COMPANY; " +
                          "User ID = " + Quote(SqlUsername) + "; " +
                          "Password = " + Quote(SqlPassword) + "; " +
                          "Pooling = False; " +
                          "Max Pool Size = 4000";
            return retorno;
        }
        public string ToMasterString()
        {
            // Also unvalidated; always targets master regardless of SqlDatabase, so it works
            // before the chosen database exists.
            var retorno = "Provider = SQLOLEDB; " +
              "Data Source = " + SqlInstance +
              ";Initial Catalog = master ; " +
              "User ID = " + Quote(SqlUsername) + "; " +
              "Password = " + Quote(SqlPassword) + "; " +
              "Pooling = False; " +
              "Max Pool Size = 4000";
            return retorno;
        }

        /// <summary>
        /// Wraps a value holding ";", "=" or a quote in double quotes, doubling any inside.
        /// </summary>
        private static string Quote(string value)
        {
            if (value == null || value.IndexOfAny(new[] { ';', '=', '"', '\'' }) < 0)
            {
                return value;
            }
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }
}
