/*
 * Holds just a user name and password for a login.
 */
namespace lanLib.Models
{
    public class LoginVM
    {
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
