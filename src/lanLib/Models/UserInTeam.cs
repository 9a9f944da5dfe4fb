/*
 * Records by IDs which user joined which team, and when.
 */
using System;

namespace lanLib.Models
{
    public class UserInTeam
    {
        public int TeamId { get; set; }
        public int UserId { get; set; }
        public DateTime JoinTime { get; set; }
    }
}
