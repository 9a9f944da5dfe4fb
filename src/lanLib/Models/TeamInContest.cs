/*
 * Pairs one team ID with one contest ID, in namespace JsonData.Models.
 */
namespace JsonData.Models
{
    public class TeamInContest
    {
        public int ContestId { get; set; }
        public int TeamId { get; set; }
    }
}
