/*
 * Describes a game and names its genre through GameGenreId.
 */
namespace lanLib.Models
{
    public class Game
    {
        public int GameId { get; set; }
        public string GameName { get; set; }
        public string GameDescription { get; set; }
        public int GameGenreId { get; set; }

        public override string ToString()
        {
            // A null part prints as empty text.
            return GameName + " - " + GameDescription;
        }
    }
}
