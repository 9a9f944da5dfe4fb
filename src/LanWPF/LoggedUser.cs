/*
 * Holds the signed-in user in a static field that any window can read.
 */
using lanLib.Models;

namespace LanWPF {
    public class LoggedUser {
        public static User loggedUser;
    }
}
