/*
 * Runs a modal bid dialog for one player whose money balance starts at 1000 and persists between
 * rounds. showThis stores the minimum bid, fills both boxes and blocks in ShowDialog. The Auction
 * button validates the entry through AuctionB_Leave_help, deducts it with moneyWithdraw and hides
 * the dialog; Fold and Pass only hide it.
 */
using System;
using System.Windows.Forms;

namespace Gui
{
    public partial class AuctionForm : Form
    {
        private int m_num;

        private string m_name;

        private uint m_Money = 1000;

        private uint m_min = 1;

        private uint[] m_auctions1;

        private uint[] m_auctions2;

        private MainForm m_MainForm;

        public AuctionForm(MainForm mainForm, string name, int num)
        {
            InitializeComponent();

            m_MainForm = mainForm;

            m_name = name;

            m_num = num;

            m_Money = 1000;

            m_auctions1 = new uint[3];
            m_auctions2 = new uint[3];
        }

        public void showThis(uint min)
        {
            m_min = min;
            MoneyB.Text = m_Money.ToString();
            AuctionB.Text = m_min.ToString();
            this.ShowDialog();
        }

        public uint moneyGet()
        {
            return m_Money;
        }
        /// <summary>
        /// Returns -1 with the balance unchanged when value exceeds it, else deducts and returns 1;
        /// e.g. balance 1000, value 300 leaves 700.
        /// </summary>
        public int moneyWithdraw(uint value)
        {
            uint money = this.moneyGet();

            if (money < value)
            {
                return -1;
            }
            else
            {
                m_Money -= value;
                return 1;
            }

        }

        private void OKB_Click(object sender, EventArgs e)
        {
            // A negative result means a message was already shown, so the dialog stays open for
            // another entry.
            int bid = AuctionB_Leave_help();
            if(bid < 0)
                return;
            moneyWithdraw((uint)bid);
            this.Hide();
        }

        /// <summary>
        /// Empty, non-numeric, negative or below-minimum text ends in the catch, resets the box to
        /// the minimum and returns -1. An amount above the balance is clamped instead: minimum 5,
        /// balance 1000, text "1200" shows a message, sets the box to "1000" and returns -1.
        /// </summary>
        private int  AuctionB_Leave_help()
        {
            try
            {
                string text = AuctionB.Text.Trim();
                if (text.Length == 0)
                {
                    AuctionB.Text = m_min.ToString();
                    throw new Exception("");
                }
                UInt32 money = Convert.ToUInt32(AuctionB.Text.Trim());
                if (money < m_min)
                {
                    AuctionB.Text = m_min.ToString();
                    throw new Exception("");
                }
                if (money > this.moneyGet())
                {
                    AuctionB.Text = this.moneyGet().ToString();
                    MessageBox.Show("Maximum auction possible = " + this.moneyGet().ToString());
                    return -1;
                }
                return (int)money;
            }
            catch
            {
                MessageBox.Show("Please enter a positive amount bigger than " + m_min.ToString());
                return -1;
            }
        }

        /// <summary>
        /// Checks the amount when focus leaves the box, so bad input is corrected before a button
        /// is pressed.
        /// </summary>
        private void AuctionB_Leave(object sender, EventArgs e)
        {
            AuctionB_Leave_help();
        }

        private void FoldB_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        private void passB_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        private void ShowB_Click(object sender, EventArgs e)
        {

        }
    }
}
