/*
 * Checks the Monte Carlo engine through CardInputs, using three kinds of input: fixed deals with a
 * certain outcome, where every simulation agrees and results are exact; a deal with unknown cards,
 * checked within ranges; and input that must end in an error with its message. Deal sets the
 * number of simulations, pushes the five table cards, then pushes each pair of ids as an active
 * player.
 */
using CLInterface;
using Xunit;

namespace Tests
{
    public class CardInputsTests
    {
        // Card id = suit * 13 + rank; suits club, diamond, spade, heart; rank 0 = two ... 12 = ace.
        private static int C(int rank_) { return rank_; }
        private static int D(int rank_) { return 13 + rank_; }
        private static int S(int rank_) { return 26 + rank_; }
        private static int H(int rank_) { return 39 + rank_; }
        /// <summary>
        /// Rank values for the helpers above; a two is rank 0, so C(0) is the two of clubs, id 0.
        /// </summary>
        private const int Ace = 12, King = 11, Queen = 10, Jack = 9, Ten = 8;

        private static CardInputs Deal(int nbSimulations_, int[] table_, params int[] players_)
        {
            CardInputs inputs_ = new CardInputs();
            inputs_.nbSimulations_set(nbSimulations_);
            inputs_.table_push_back(table_[0], table_[1], table_[2], table_[3], table_[4]);
            for (int i = 0; i < players_.Length; i += 2)
            {
                inputs_.players_push_back(true, players_[i], players_[i + 1]);
            }
            return inputs_;
        }

        [Fact]
        public void KnownShowdownGivesExactResults()
        {
            // Spade A-K-Q-J on the table with player 1's ten of spades is a straight flush
            // (category 8), while player 2's two aces with the table's ace make three of a kind
            // (category 3), so all 50 deals end alike.
            using (CardInputs inputs_ = Deal(50, new[] { S(Ace), S(King), S(Queen), S(Jack), D(0) },
                S(Ten), C(1), D(Ace), C(Ace)))
            {
                Assert.Equal(1.0, inputs_.calculateGain());
                Assert.False(inputs_.isError());
                Assert.Equal(1.0, inputs_.getProbaWin(0));
                Assert.Equal(0.0, inputs_.getProbaWin(1));
                Assert.Equal(1.0, inputs_.getProbaWinFull(0, 8));
                Assert.Equal(1.0, inputs_.getProbaWinFull(1, 3));
                // Each category shows one decimal in the invariant culture, and the lines are
                // joined by \n with none after the last.
                Assert.Equal("High card : 0.0%\nOne pair : 0.0%\nTwo pairs : 0.0%\nThree of a kind : 100.0%\n"
                    + "Straight : 0.0%\nFlush : 0.0%\nFull house : 0.0%\nFour of a kind : 0.0%\nStraight flush : 0.0%",
                    inputs_.getProbaWinFullString(1));
            }
        }

        [Fact]
        public void BoardPlayedByBothSplitsThePot()
        {
            // Table A-K-Q-J-10 is a straight that neither player's two and three can improve, so
            // each deal is split and each share is 0.5.
            using (CardInputs inputs_ = Deal(10, new[] { S(Ace), H(King), D(Queen), C(Jack), H(Ten) },
                C(0), D(1), S(0), H(1)))
            {
                inputs_.calculateGain();
                Assert.Equal(0.5, inputs_.getProbaWin(0));
                Assert.Equal(0.5, inputs_.getProbaWin(1));
            }
        }

        /// <summary>
        /// Rows use raw ids: in the first, 38 is the ace of spades, 0 and 14 the two and three, and
        /// player A's 2 and 42 the four and five, while B's 20 and 46 pair with the table's 33 to
        /// make three nines.
        /// </summary>
        [Theory]
        // A-2-3-4-5 straight beats three of a kind.
        [InlineData(new[] { 38, 0, 14, 33, 50 }, 2, 42, 20, 46, 1.0)]
        // A-2-3-4-5 loses to 2-3-4-5-6.
        [InlineData(new[] { 38, 0, 14, 28, 50 }, 3, 20, 42, 43, 0.0)]
        // Flush over straight.
        [InlineData(new[] { 26, 29, 32, 4, 18 }, 35, 37, 20, 41, 1.0)]
        // Same pair of aces: the king kicker beats the queen.
        [InlineData(new[] { 12, 25, 2, 17, 33 }, 37, 3, 36, 6, 1.0)]
        // Two pairs: a third pair counts as the kicker.
        [InlineData(new[] { 12, 25, 11, 24, 4 }, 49, 36, 48, 27, 1.0)]
        // Full houses: the higher three of a kind wins.
        [InlineData(new[] { 11, 24, 2, 15, 46 }, 37, 39, 28, 33, 1.0)]
        public void HandRanksDecideTheWinner(int[] table_, int a1_, int a2_, int b1_, int b2_, double win_)
        {
            // With all nine cards known there is nothing to deal, so 5 simulations give an exact
            // 1.0 or 0.0.
            using (CardInputs inputs_ = Deal(5, table_, a1_, a2_, b1_, b2_))
            {
                inputs_.calculateGain();
                // error() is passed as the assertion message, so a failing row shows the engine's
                // reason.
                Assert.False(inputs_.isError(), inputs_.error());
                Assert.Equal(win_, inputs_.getProbaWin(0));
            }
        }

        [Fact]
        public void UnknownCardsAreDealtAtRandom()
        {
            // Player 3 holds two aces against two unknown hands and an empty table; the ranges
            // leave room for sampling noise over 4000 deals.
            using (CardInputs inputs_ = Deal(4000, new[] { -1, -1, -1, -1, -1 }, -1, -1, -1, -1, S(Ace), H(Ace)))
            {
                inputs_.calculateGain();
                double sum_ = 0;
                for (int i = 0; i < 3; i++)
                {
                    sum_ += inputs_.getProbaWin(i);
                }
                // Each deal's win is split among the tied best hands, so the shares add up to 1 at
                // six decimals.
                Assert.Equal(1.0, sum_, 6);
                Assert.InRange(inputs_.getProbaWin(0), 0.08, 0.20);
                Assert.InRange(inputs_.getProbaWin(2), 0.65, 0.82);
            }
        }

        /// <summary>
        /// The checks stop before any deal: calculateGain tests each card's range, then duplicates,
        /// card by card, so 52 and a repeated 5 give different messages.
        /// </summary>
        [Theory]
        [InlineData(5, 52, "A card id is outside -1..51")]
        [InlineData(5, 5, "The same card is given twice")]
        public void InputThatCannotBeDealtIsAnError(int card1_, int card2_, string message_)
        {
            using (CardInputs inputs_ = Deal(10, new[] { -1, -1, -1, -1, -1 }, card1_, card2_))
            {
                inputs_.calculateGain();
                Assert.True(inputs_.isError());
                Assert.Equal(message_, inputs_.error());
            }
            // With no player pushed, the no-player error comes first, before any card is read.
            using (CardInputs inputs_ = Deal(10, new[] { -1, -1, -1, -1, -1 }))
            {
                inputs_.calculateGain();
                Assert.Equal("No player", inputs_.error());
            }
        }
    }
}
