/*
 * Drives MainForm through FormDriver, finding controls by Name and reaching a few members by
 * reflection. The tests cover the card chooser that fills the table and player slots, the
 * calculation of each player's chance and its report, and the Tools panels for the number of
 * simulations, adding, removing and resetting players, and About. They also check resizing. Each
 * test opens a fresh form inside Run, so any message box raised while it first shows is caught,
 * and expects none.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Gui;
using Xunit;
using static Tests.FormDriver;

namespace Tests
{
    public class MainFormTests
    {
        /// <summary>
        /// Name of the card chooser panel; its card buttons are named m_CardChooseB_card_ followed
        /// by the card id.
        /// </summary>
        private const string Chooser = "Options_CardChooseB";

        private static MainForm Open()
        {
            MainForm form_ = null;
            Assert.Empty(Run(() => { form_ = new MainForm(); form_.Show(); }));
            return form_;
        }

        /// <summary>
        /// Finds a public or non-public instance method by name, so that a test can call handlers
        /// such as OnClick and OnKeyDown directly.
        /// </summary>
        private static object Call(object target_, string method_, params object[] args_)
        {
            return target_.GetType().GetMethod(method_, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
                .Invoke(target_, args_);
        }

        /// <summary>
        /// Each slot's Tag holds an object with a public m_id field, which the tests read as the
        /// card id, -1 for an empty slot.
        /// </summary>
        private static int CardId(Control slot_)
        {
            return (int)slot_.Tag.GetType().GetField("m_id").GetValue(slot_.Tag);
        }

        private static Control Card(MainForm form_, int id_)
        {
            return Find(form_, Chooser, "m_CardChooseB_card_" + id_);
        }

        /// <summary>
        /// Whether the chooser offers the card: a control in a hidden panel never reads as visible.
        /// </summary>
        private static bool Offered(MainForm form_, int id_)
        {
            // Visible only means offered while the chooser is open, so it is opened from table
            // slot 1 and cancelled after the read.
            Click(form_, "Table", "1");
            bool offered_ = Card(form_, id_).Visible;
            Click(form_, Chooser, "Cancel");
            return offered_;
        }

        /// <summary>
        /// Opens the chooser from the named slot, then clicks the card, which fills the slot and
        /// closes the chooser.
        /// </summary>
        private static void Pick(MainForm form_, string panel_, string slot_, int id_)
        {
            Click(form_, panel_, slot_);
            Click(form_, Chooser, "m_CardChooseB_card_" + id_);
        }

        /// <summary>
        /// The Tools button opens the options panel, and then the named button on that panel is
        /// clicked.
        /// </summary>
        private static void Options(MainForm form_, string button_)
        {
            Click(form_, "Options_Menu", "Menu");
            Click(form_, "Options_Options", button_);
        }

        [Fact]
        public void StartShowsTableCalculatePlayersAndTools()
        {
            using (MainForm form_ = Open())
            {
                Assert.Equal(Color.LightGreen, Find(form_, "Table").BackColor);
                // The table panel holds exactly five controls, named 1 to 5 in the clicks below.
                Assert.Equal(5, Find(form_, "Table").Controls.Count);
                Assert.StartsWith("Calculate Probabilities", Find(form_, "Calculate", "Calculate").Text);
                Assert.True(Find(form_, "Player1").Visible);
                Assert.True(Find(form_, "Player2").Visible);
                Assert.False(Find(form_, "Player3").Visible);
                Assert.Equal("%", Find(form_, "Player2", "proba").Text);
                Assert.True(Find(form_, "Options_Menu").Visible);
                Assert.Equal("Tools", Find(form_, "Options_Menu", "Menu").Text);
            }
        }

        [Fact]
        public void ChooserFillsEmptiesAndGuardsSlots()
        {
            using (MainForm form_ = Open())
            {
                // One simulation keeps the calculation quick; the pick after it is what turns the
                // Calculate button Bisque, as asserted below.
                form_.nbSimulations = 1;
                Click(form_, "Calculate", "Calculate");
                Control chooser_ = Find(form_, Chooser);
                Click(form_, "Table", "1");
                Assert.True(chooser_.Visible);
                ToolTip tips_ = (ToolTip)typeof(MainForm).GetField("toolTip1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form_);
                // Card 38 is the ace of spades by the rule suit * 13 + rank, which is spade suit 2
                // and rank 12.
                Assert.Equal("Spade As", tips_.GetToolTip(Card(form_, 38)));

                Click(form_, Chooser, "m_CardChooseB_card_38");
                Assert.Equal(38, CardId(Find(form_, "Table", "1")));
                Assert.False(chooser_.Visible);
                Assert.Equal(Color.Bisque, Find(form_, "Calculate", "Calculate").BackColor);

                // A used card is hidden; clicked all the same, it is refused.
                Click(form_, "Player1", "1");
                // A hidden card can't go through Click, which requires a selectable button, so
                // OnClick is invoked directly. The refusal raises one message box, keeps the
                // chooser open and leaves the slot at -1.
                Assert.Equal(new[] { "Card already used" }, Run(() => Call(Card(form_, 38), "OnClick", EventArgs.Empty)));
                Assert.True(chooser_.Visible);
                Assert.Equal(-1, CardId(Find(form_, "Player1", "1")));

                Assert.False(Card(form_, 38).Visible);
                Click(form_, Chooser, "Cancel");
                Assert.True(Find(form_, "Options_Menu").Visible);

                // Button 53 is past the last card id, 51. Picking it leaves table slot 1 at -1,
                // which puts the ace of spades back on offer.
                Pick(form_, "Table", "1", 53);
                Assert.Equal(-1, CardId(Find(form_, "Table", "1")));
                Assert.True(Offered(form_, 38));

                Click(form_, "Table", "2");
                // Escape sent to the focused control also closes the chooser.
                Call(form_.ActiveControl, "OnKeyDown", new KeyEventArgs(Keys.Escape));
                Assert.False(chooser_.Visible);
            }
        }

        [Fact]
        public void CalculateWritesEachPlayersChance()
        {
            using (MainForm form_ = Open())
            {
                form_.nbSimulations = 20;
                // This is the engine test's showdown: spade A-K-Q-J with player 1's ten of spades,
                // id 34, is a straight flush against player 2's three aces, so even 20 simulations
                // give exact shares.
                Pick(form_, "Table", "1", 38);
                Pick(form_, "Table", "2", 37);
                Pick(form_, "Table", "3", 36);
                Pick(form_, "Table", "4", 35);
                Pick(form_, "Table", "5", 13);
                Pick(form_, "Player1", "1", 34);
                Pick(form_, "Player1", "2", 1);
                Pick(form_, "Player2", "1", 25);
                Pick(form_, "Player2", "2", 12);
                Assert.Empty(Run(() => Click(form_, "Calculate", "Calculate")));
                // A share of exactly 1 prints as 100% with no decimals, and the Calculate button
                // turns White after the calculation.
                Assert.Equal("100%", Find(form_, "Player1", "proba").Text);
                Assert.Equal("0%", Find(form_, "Player2", "proba").Text);
                Assert.Equal(Color.White, Find(form_, "Calculate", "Calculate").BackColor);
            }
        }

        [Fact]
        public void PercentButtonRecalculatesAndShowsTheReport()
        {
            using (MainForm form_ = Open())
            {
                form_.nbSimulations = 400;
                // Clicking a player's % button calculates first, then opens the report titled with
                // that player's number, its lines separated by Environment.NewLine.
                Click(form_, "Player2", "proba");
                // The deal is random, so only the format is checked: a whole percent or one
                // decimal.
                Assert.Matches(@"^\d+(\.\d)?%$", Find(form_, "Player1", "proba").Text);
                Assert.True(Find(form_, "Options_FullProba").Visible);
                string report_ = Find(form_, "Options_FullProba").Controls[1].Text;
                Assert.StartsWith("Player 2:" + Environment.NewLine + "High card : ", report_);
                Assert.Contains(Environment.NewLine + "Straight flush : ", report_);
            }
        }

        [Fact]
        public void NumberOfSimulationsIsParsedAndClamped()
        {
            using (MainForm form_ = Open())
            {
                // Non-numeric text keeps the dialog open with an error label; a valid number
                // returns to the options panel and shows in the NbMC button text.
                Options(form_, "NbMC");
                Find(form_, "Options_NbOfSimulations", "McSim").Text = "abc";
                Click(form_, "Options_NbOfSimulations", "OK");
                Assert.Equal("Please enter a valid number", Find(form_, "Options_NbOfSimulations", "Error").Text);
                Assert.True(Find(form_, "Options_NbOfSimulations").Visible);

                Find(form_, "Options_NbOfSimulations", "McSim").Text = "2500";
                Click(form_, "Options_NbOfSimulations", "OK");
                Assert.Equal("Nb of Mc : 2500", Find(form_, "Options_Options", "NbMC").Text);
                Assert.True(Find(form_, "Options_Options").Visible);

                Click(form_, "Options_Options", "NbMC");
                // Zero is raised to 1, the same floor that the engine's set_nbSimulations keeps.
                Find(form_, "Options_NbOfSimulations", "McSim").Text = "0";
                Click(form_, "Options_NbOfSimulations", "OK");
                Assert.Equal("Nb of Mc : 1", Find(form_, "Options_Options", "NbMC").Text);
            }
        }

        [Fact]
        public void PlayersAreAddedUpToTenAndRemovedDownToOne()
        {
            using (MainForm form_ = Open())
            {
                // Adding shows the next hidden player and updates the count in the Add button
                // text, from 2 to 3.
                Options(form_, "Add");
                Assert.True(Find(form_, "Player3").Visible);
                Assert.Equal("Add Player (current: 3)", Find(form_, "Options_Options", "Add").Text);
                Pick(form_, "Player3", "1", 7);
                // A card held by player 3 is no longer offered to other slots.
                Assert.False(Offered(form_, 7));
                // This Add plus seven in the loop would take the count from 3 to 11, so holding at
                // 10 shows the upper limit.
                Options(form_, "Add");
                for (int i = 0; i < 7; i++)
                {
                    Click(form_, "Options_Options", "Add");
                }
                Assert.True(Find(form_, "Player10").Visible);
                Assert.Equal("Remove Player  (current: 10)", Find(form_, "Options_Options", "Remove").Text);

                // Ten Removes from 10 would reach 0; the count stops at 1, and removed players'
                // slots are emptied, which frees card 7 again.
                for (int i = 0; i < 10; i++)
                {
                    Click(form_, "Options_Options", "Remove");
                }
                Assert.True(Find(form_, "Player1").Visible);
                Assert.False(Find(form_, "Player2").Visible);
                Assert.Equal(-1, CardId(Find(form_, "Player3", "1")));
                Assert.Equal("Add Player (current: 1)", Find(form_, "Options_Options", "Add").Text);
                Assert.True(Offered(form_, 7));
            }
        }

        [Fact]
        public void ResetEmptiesEverySlot()
        {
            using (MainForm form_ = Open())
            {
                // Ids 0 and 51 are the first and last cards; the reset must empty both slots and
                // offer both cards again.
                Pick(form_, "Table", "5", 0);
                Pick(form_, "Player2", "2", 51);
                Options(form_, "ResetOptions");
                Assert.True(Find(form_, "Options_ResetAll").Visible);
                Click(form_, "Options_ResetAll", "OK");
                Assert.Equal(-1, CardId(Find(form_, "Table", "5")));
                Assert.Equal(-1, CardId(Find(form_, "Player2", "2")));
                Assert.True(Find(form_, "Options_Options").Visible);
                Assert.True(Offered(form_, 0));
                Assert.True(Offered(form_, 51));
            }
        }

        [Fact]
        public void AboutShowsItsTextAndCancelsBackToOptions()
        {
            using (MainForm form_ = Open())
            {
                Options(form_, "AboutOptions");
                Assert.True(Find(form_, "Options_About").Visible);
                Assert.Equal("Poker Proba", Find(form_, "Options_About", "AboutText0").Text);
                Click(form_, "Options_About", "Cancel");
                Assert.True(Find(form_, "Options_Options").Visible);
            }
        }

        [Fact]
        public void ResizeRefitsPanelsToWidthAndBottom()
        {
            using (MainForm form_ = Open())
            {
                // At client width 600, the menu, its button and the Calculate panel are 590 wide,
                // and the menu's bottom sits 3 pixels above the client area's bottom edge.
                form_.ClientSize = new Size(600, 550);
                Control menu_ = Find(form_, "Options_Menu");
                Assert.Equal(590, menu_.Width);
                Assert.Equal(590, Find(form_, "Options_Menu", "Menu").Width);
                Assert.Equal(550 - menu_.Height - 3, menu_.Top);
                Assert.Equal(590, Find(form_, "Calculate").Width);
            }
        }
    }
}
