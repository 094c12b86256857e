using System;
using ConfigurationApp;

namespace Example
{
    /// <summary>
    /// Prints the company, master and chosen database connection strings for the arguments
    /// instance, user name, password and database.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var connection = new ConnectionUtil { SqlInstance = args[0], SqlUsername = args[1], SqlPassword = args[2], SqlDatabase = args[3] };
            Console.WriteLine(connection.ToCompanyString());
            Console.WriteLine(connection.ToMasterString());
            try
            {
                Console.WriteLine(connection.ToString());
            }
            catch (Exception error)
            {
                Console.WriteLine(error.Message);
                return 1;
            }
            return 0;
        }
    }
}
