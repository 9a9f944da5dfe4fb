/*
 * Holds a user's account and contact fields, which AddUserWindow fills and posts as JSON.
 */
using System;

namespace lanLib.Models
{
    public class User
    {
        public int UserId { get; set; }
        public string UserName { get; set; }
        public string Name { get; set; }
        public string LastName { get; set; }
        public string Password { get; set; }
        public string ConfirmPassword { get; set; }
        public string Role { get; set; }
        public string Skype { get; set; }
        public string Email { get; set; }
        public string PhoneNr { get; set; }
        public string ImgSrc { get; set; }
        public DateTime Created { get; set; }

        public override string ToString()
        {
            // Null parts print as empty text, e.g. "ann (Ann Lee) " ending in a space when Role is
            // null.
            return UserName + " (" + Name + " " + LastName + ") " + Role;
        }
    }
}
