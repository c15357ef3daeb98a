/*
 * Checks the bid dialog by running showThis under FormDriver.Run, so that steps and message boxes
 * are handled by timers while the dialog is showing. A bid that is at least the minimum passed to
 * showThis and no more than the balance is taken from the money, and the form closes. Any other
 * entry leaves the form open, raises exactly one message box and leaves the balance at 1000.
 */
using System.Collections.Generic;
using Gui;
using Xunit;
using static Tests.FormDriver;

namespace Tests
{
    public class AuctionFormTests
    {
        [Fact]
        public void BidWithinMinAndBalanceIsWithdrawn()
        {
            using (AuctionForm form_ = new AuctionForm(null, "Player1", 1))
            {
                string money_ = null, bid_ = null;
                // The minimum of 10 given to showThis becomes the bid box's starting text, as the
                // second assertion reads it.
                Run(() => form_.showThis(10),
                    () =>
                    {
                        money_ = Find(form_, "MoneyB").Text;
                        bid_ = Find(form_, "AuctionB").Text;
                        Find(form_, "AuctionB").Text = "300";
                        Click(form_, "OKB");
                    });
                Assert.Equal("1000", money_);
                Assert.Equal("10", bid_);
                // Worked example: the balance of 1000 less the bid of 300 leaves 700.
                Assert.Equal(700u, form_.moneyGet());
                Assert.False(form_.Visible);
            }
        }

        [Theory]
        [InlineData("", "Please enter a positive amount bigger than 10")]
        [InlineData("abc", "Please enter a positive amount bigger than 10")]
        [InlineData("9", "Please enter a positive amount bigger than 10")]
        [InlineData("1001", "Maximum auction possible = 1000")]
        public void BidOutsideMinAndBalanceIsRefused(string text_, string message_)
        {
            using (AuctionForm form_ = new AuctionForm(null, "Player1", 1))
            {
                bool open_ = false;
                List<string> messages_ = Run(() => form_.showThis(10),
                    () =>
                    {
                        Find(form_, "AuctionB").Text = text_;
                        Click(form_, "OKB");
                        // Visibility is read before FoldB is clicked, so it shows that OK kept the
                        // form open on a refused bid.
                        open_ = form_.Visible;
                        Click(form_, "FoldB");
                    });
                // Only the refusal's message is expected, so folding must raise no box of its own.
                Assert.Equal(new[] { message_ }, messages_);
                Assert.True(open_);
                Assert.Equal(1000u, form_.moneyGet());
            }
        }
    }
}
