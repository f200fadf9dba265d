/*
 * Groups three shared, mutable static integers for the two players and for shots.
 */
namespace Farmwar
{
    public class FWLayer
    {
        public static int player1 = 15;
        public static int player2 = 16;
        public static int shoot   = 17;
    }
}
