/*
 * Builds, entirely in code, one window for estimating card hand win probabilities: a five-card
 * table, up to ten two-card player panels, a Calculate bar, and full-width option panels docked at
 * the bottom. Each card button keeps its card id in a TagClass tag: suit times 13 plus rank,
 * 0..51, or -1 for none. m_cards marks ids in use, and the chooser panel hides their buttons.
 * Clicking a card opens the chooser aimed at that button, and a choice updates the tag, image and
 * m_cards together. Calculate sends the table and visible players' cards through CardInputs and
 * writes each result onto that player's % button. The Calculate button's back color doubles as the
 * flag saying results match the current cards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using CLInterface;

namespace Gui
{
    public partial class MainForm : Form
    {
        #region initialize

        /// <summary>
        /// Folder prefix for card images, ending in a separator. findCurrentFolderExe sets it
        /// before any image loads.
        /// </summary>
        private string m_path;
        /// <summary>
        /// Panels kept for direct use. Each is also a form child found by name, and every one whose
        /// name starts with Options_ is switched by hidePanels.
        /// </summary>
        private Panel m_CardChooseB;
        private Panel m_FullProba;
        private Panel m_Options;
        private Panel m_NbMC;
        private Panel m_Reset;
        private Panel m_About;
        private Panel m_Menu;
        private Panel m_Calculate;
        /// <summary>
        /// Size of the last table card, copied in addTable. Player panels size their cards from it,
        /// so the table must be built first.
        /// </summary>
        private ControlSize m_card_size;
        /// <summary>
        /// Selects the "_s1" image files and fixed smaller sizes in several layout steps.
        /// </summary>
        private bool m_use_small;
        /// <summary>
        /// Indexed by card id 0..51. An entry is true while that card is on the table or in a hand,
        /// so it can't be chosen twice.
        /// </summary>
        private bool[] m_cards = new bool[52];
        /// <summary>
        /// Simulation count passed to CardInputs. Changed only through nbSimulations, which keeps
        /// it at least 1.
        /// </summary>
        private int m_nbSimulation = 10000;
        /// <summary>
        /// True while the constructor builds the layout. Setting Height and Width fires Resize, and
        /// MainForm_Resize skips resizeAll until every panel exists.
        /// </summary>
        private bool m_initialize = true;
        /// <summary>
        /// Starting bounds of each control added through ControlsAdd, keyed by NameOri.
        /// Dictionary.Add throws on a repeated key, so child names must be unique per parent name.
        /// </summary>
        private Dictionary<string, ControlSize> m_sizesOri = new Dictionary<string, ControlSize>();
        private Color m_color_Options = Color.White;
        private Color m_color_Main = Color.LightSteelBlue;
        private Color m_color_Button = Color.White;
        /// <summary>
        /// Back color marking results as stale. isDoneButtonPlayerProbaDone compares the Calculate
        /// button's color, so the color itself is the staleness flag.
        /// </summary>
        private Color m_color_ToCalculate = Color.Bisque;
        private Color m_color_Table = Color.LightGreen;
        /// <summary>
        /// Height of every one-line button and text row in the panels.
        /// </summary>
        private int m_button_size = 25;

        /// <summary>
        /// Order matters here. Images need m_path first, AddPanel reads the form's m_sizesOri
        /// entry, player panels need m_card_size from the table, and each block is placed below the
        /// one before it.
        /// </summary>
        public MainForm()
        {
            m_initialize = true;
            InitializeComponent();
            BackColor = m_color_Main;
            findCurrentFolderExe();

            Height = 500;
            Width = 435;

            if (m_use_small)
            {
                Height = 250;
                Width = 200;
            }

            // The form has no parent, so this is stored under "::" plus its name. Arguments are x,
            // y, width, height, so 5 becomes both the left and top margin that AddPanel later
            // reads for every panel.
            m_sizesOri[NameOri(this)] = new ControlSize(5, 5, ClientSize.Width, ClientSize.Height);

            // Arguments are top then left, both 5, with 10 px between cards and a 5 px inner
            // border.
            Panel Table = addTable(m_sizesOri[NameOri(this)].m_top, m_sizesOri[NameOri(this)].m_left, 10, 5);
            // The menu panel is created before the option panels so addOptions can store it as its
            // Cancel target.
            addMenu("Options_Menu", "Menu");
            addCardChooseB("Options_CardChooseB", "Choose a card or escape");
            addFullProba("Options_FullProba", "Proba to get ...", "");
            addOptions("Options_Options", "Options");
            addNbMC("Options_NbOfSimulations", "Nb of simualtions");
            addReset("Options_ResetAll", "Reset all");
            addAbout("Options_About", "About");
            addCalculate("Calculate", "Calculate", bottom(Table) + 5);

            // Of all Options_ panels, only the menu stays visible at start.
            hidePanels(m_Menu);

            // Player panels flow in rows below the Calculate bar, starting at the table's left
            // edge. top_ and left_ carry the next free position from one call to the next.
            int top_ = bottom(m_Calculate) + 10;
            int left_ = Table.Left;
            int leftI = Table.Left;

            // Players 1 and 2 start visible. The rest exist hidden, so adding and removing players
            // only toggles visibility.
            add_Player_help(leftI, ref top_, ref left_, "Player1", true);
            add_Player_help(leftI, ref top_, ref left_, "Player2", true);
            add_Player_help(leftI, ref top_, ref left_, "Player3");
            add_Player_help(leftI, ref top_, ref left_, "Player4");
            add_Player_help(leftI, ref top_, ref left_, "Player5"); 
            add_Player_help(leftI, ref top_, ref left_, "Player6");
            add_Player_help(leftI, ref top_, ref left_, "Player7");
            add_Player_help(leftI, ref top_, ref left_, "Player8");
            add_Player_help(leftI, ref top_, ref left_, "Player9");
            add_Player_help(leftI, ref top_, ref left_, "Player10"); 

            // The stale marking looks up all ten Player panels by name, so it can only run once
            // they exist.
            m_initialize = false;
            showButtonPlayerProbaToCalculate();
        }

        /// <summary>
        /// Edges in parent coordinates, used throughout to stack controls one after another.
        /// </summary>
        public int bottom(Control control_)
        {
            return control_.Top + control_.Height;
        }
        public int right(Control control_)
        {
            return control_.Left + control_.Width;
        }
        //--------------

        public int nbSimulations
        {
            get { return m_nbSimulation; }
            // Values below 1 are clamped, e.g. 0 or -5 become 1. The setter then relabels the
            // Options panel's simulation button, so m_Options must already exist.
            set
            {
                if (value < 1)
                {
                    m_nbSimulation = 1;
                }
                else
                {
                    m_nbSimulation = value;
                }
                m_Options.Controls["NbMC"].Text = "Nb of Mc : " + m_nbSimulation.ToString();
            }
        }
        #endregion initialize

        #region addControl
        //--------------
        private Panel add_Player_help(int leftI_, ref int top_, ref int left_, string name_, bool visible_ = false)
        {
            // Builds one player panel at (left_, top_) and advances the caller's cursor. When the
            // panel would cross the client area's right edge, it moves to a new row starting at
            // leftI_.
            string hint_ = name_;
            Panel panel_ = new Panel();
            panel_.Name = name_;
            toolTip1.SetToolTip(panel_, hint_);
            panel_.BringToFront();

            int margeLeft_ = 15;

            // The two cards overlap, the second shifted 15 px right of the first. Both take
            // m_card_size from the table.
            Button card2_ = addCard(panel_, 0, margeLeft_, "2", name_, m_card_size.m_height, m_card_size.m_width);
            Button card1_ = addCard(panel_, 0, 0, "1", name_, m_card_size.m_height, m_card_size.m_width);
            // The % button sits just under card 1 and spans from card 1's left edge to card 2's
            // right edge. Results are written back through its name "proba".
            Button proba_ = addButtonProba(panel_, bottom(card1_) + 1, card1_.Left, "proba", name_ + " probability to win", m_button_size, right(card2_) - card1_.Left);
            panel_.Top = top_;
            panel_.Left = left_;
            // card1_.Top is 0, so the height runs from the cards' top to the button's bottom.
            panel_.Height = bottom(proba_) - card1_.Top;
            panel_.Width = right(proba_);
            panel_.Visible = visible_;
            panel_.BackColor = m_color_Main;

            int interSizeY = 10;
            if (m_use_small) { interSizeY = 5; }

            int interSizeX = 10;
            if (m_use_small) { interSizeX = 5; }


            // Wrap example: in a 400 px wide client, a panel placed at left 380 with its right
            // edge at 450 moves just below its own row, at leftI_.
            if (right(panel_) > ClientSize.Width)
            {
                top_ = bottom(panel_) + interSizeY;
                left_ = leftI_;
                panel_.Top = top_;
                panel_.Left = left_;
            }

            // The next panel starts after this one plus the gap, whether or not this one wrapped.
            left_ = right(panel_) + interSizeX;

            ControlsAdd(this, panel_);
            return panel_;
        }

        /// <summary>
        /// Scales by a percentage with integer division, e.g. 250 at 80 gives 200. Multiplying
        /// first keeps small results from truncating to zero.
        /// </summary>
        private int resizeInt(int input_, int alpha_)
        {
            return input_ * alpha_ / 100;
        }
        private void resizeIntRef(ref int input_, int alpha_)
        {
            input_ = input_ * alpha_ / 100;
        }


        /// <summary>
        /// Refits only the controls named with the Options_ prefix, "Menu" or "Calculate" after a
        /// window resize. The table and player panels keep their place. Each refitted panel is
        /// stretched to the client width less its margins, and every direct child gets the panel's
        /// width.
        /// </summary>
        private void resizeAll(Control control_)
        {
            foreach (Control child in control_.Controls)
            {
                string name_ = child.Name;
                string test_ = "Options_";
                if ((name_.Length < test_.Length
                    || name_.Substring(0, test_.Length) != test_)
                    && name_ != "Menu"
                    && name_ != "Calculate"
                    )
                {
                    continue;
                }
                // The Calculate bar stays under the table, so only the others are re-docked at the
                // bottom edge.
                if (name_ != "Calculate")
                {
                    AddPanelTop((Panel)child);
                }
                addPanelWidth((Panel)child);
                foreach (Control child2 in child.Controls)
                {
                    child2.Width = child.Width;

                }

            }
        }
        /// <summary>
        /// Card widths share the panel width after four gaps and two borders. For example, 400 px
        /// gives (400 - 40 - 10) / 5 = 70 px cards, and a height of 70 * 96 / 71 = 94 keeps a 71:96
        /// shape.
        /// </summary>
        private Panel addTable(int top_, int left_, int inter_, int interTop_)
        {
            Panel panel_ = new Panel();
            panel_.BackColor = m_color_Table;
            panel_.Name = "Table";
            panel_.Top = top_;
            panel_.Left = left_;
            // The left offset is subtracted twice, giving equal margins on both sides.
            panel_.Width = ClientSize.Width - panel_.Left - panel_.Left;
            int width_ = (panel_.Width - 4 * inter_ - 2 * interTop_) / 5;
            int height_ = width_ * 96 / 71;
            if (m_use_small)
            {
                width_ = 15;
                height_ = 29;
            }

            Button card_ = null;
            int cardStart_ = interTop_;
            for (int i = 1; i < 5 + 1; i++)
            {
                // Table buttons are named "1" to "5", the names calculateIDCardTable looks up.
                card_ = addCard(panel_, interTop_, cardStart_, i.ToString(), "Table " + i.ToString(), height_, width_);
                cardStart_ = card_.Left + card_.Width + inter_;
            }

            m_card_size = new ControlSize(card_);

            // The panel then shrinks to fit the cards exactly, with interTop_ around them.
            panel_.Height = card_.Height + 2 * interTop_;
            panel_.Width = right(card_) + interTop_;

            ControlsAdd(this, panel_);
            return panel_;
        }
        /// <summary>
        /// Creates a card button whose tag carries its card id (-1 for none) and whose image
        /// follows that id. click_ picks the handler: 0 opens the chooser for this card, and 1
        /// makes it a choice inside the chooser that also listens for Escape. Any other value
        /// attaches no handler.
        /// </summary>
        private Button addCard(Control parent_, int top_, int left_,
                               string name_, string hint_, int height_ = 104, int width_ = 79,
                               int click_ = 0, int id_ = -1, bool resize_ = false)
        {
            Button card_ = new ButtonBorderless();
            card_.Height = height_;
            card_.Width = width_;
            card_.BackColor = m_color_Options;
            card_.ForeColor = m_color_Options;
            card_.FlatStyle = FlatStyle.Flat;

            // The tag is set before GetImageCard, which picks the image file from it.
            card_.Tag = new TagClass(id_, "", resize_);
            GetImageCard(card_);
            card_.ImageAlign = ContentAlignment.TopLeft;

            card_.Name = name_;
            card_.Top = top_;
            card_.Left = left_;
            card_.TabStop = false;
            card_.BringToFront();
            
            toolTip1.SetToolTip(card_, hint_);

            ControlsAdd(parent_, card_);

            if (click_ == 0)
            {
                card_.Click += Card_Click;
            }
            else if (click_ == 1)
            {
                card_.Click += CardChooseB_Click;
                card_.KeyDown += CardChooseB_KeyDown;
            }
            return card_;
        }

        /// <summary>
        /// Shared base for option panels: hidden, placed at the form's recorded margin, fitted to
        /// the client width, with a full-width Cancel button on top. Height starts at the remaining
        /// client height, and each builder later shrinks it with AddPanelSize.
        /// </summary>
        private Panel AddPanel(string name_, string hint_)
        {
            Panel panel_ = new Panel();
            panel_.Visible = false;
            panel_.Name = name_;
            toolTip1.SetToolTip(panel_, hint_);
            panel_.BringToFront();
            ControlSize sizeOri = m_sizesOri[NameOri(this)];

            panel_.Top = sizeOri.m_top;
            panel_.Left = sizeOri.m_left;
            addPanelWidth(panel_);
            panel_.Height = sizeOri.m_height - panel_.Top;

            panel_.BorderStyle = BorderStyle.FixedSingle;
            panel_.BackColor = m_color_Options;

            panel_.Tag = new TagClass(-1, "", false);

            Button Cancel = new Button();
            Cancel.Top = 0;
            Cancel.Left = 0;

            
            Cancel.Width = panel_.Width;
            Cancel.Height = m_button_size;


            Cancel.Name = "Cancel";

            Cancel.Visible = true;
            Cancel.Enabled = true;
            Cancel.Text = "";
            Cancel.ImageAlign = ContentAlignment.MiddleLeft;
            // getCardFileNameFromId passes id 100 through as its own file name. The image is
            // copied into a new Bitmap so the file isn't held open once the using block ends.
            using (System.Drawing.Image file_ = System.Drawing.Image.FromFile(getCardFileNameFromId(100)))
            {
                Cancel.Image = new Bitmap(file_);
            }
            Cancel.BackColor = m_color_Options;
            Cancel.Click += Panel_Cancel_Click;
            ControlsAdd(panel_, Cancel);
            return panel_;
        }

        private void addPanelWidth(Panel panel_)
        {
            // Same margin on both sides, e.g. left 5 in a 420 px client gives width 410.
            panel_.Width = ClientSize.Width - 2 * panel_.Left;
        }

        private void AddPanelTop(Panel panel_)
        {
            // Docks the panel 3 px above the client area's bottom edge, so its height must already
            // be final.
            panel_.Top = ClientSize.Height - panel_.Height - 3;
        }

        /// <summary>
        /// Sets the height to the content plus 3, docks the panel, and only then adds it to the
        /// form. Its children were therefore keyed under the panel's own name.
        /// </summary>
        private Panel AddPanelSize(Panel panel_, int height_)
        {
            panel_.Height = height_ + 3;
            AddPanelTop(panel_);
            ControlsAdd(this, panel_);
            return panel_;
        }
        //--------------
        private Panel addCardChooseB(string name_, string hint_)
        {
            // Chooser grid: one row per suit, 13 cards from As down to 2, then a "no card" button.
            // Each column is the Cancel width divided by 14, e.g. 410 / 14 = 29 px.
            Panel panel_ = AddPanel(name_, hint_);
            m_CardChooseB = panel_;
            panel_.BackColor = m_color_Main;
            Control Cancel_ = panel_.Controls["Cancel"];


            int card_width_ = Cancel_.Width / 14;
            int card_height_ = 29;

            int top_ = bottom(Cancel_);
            Button card_ = null;

            for (int j = 0; j < 4; j++)
            {
                int left_ = 0;
                for (int i = 12; i > -1; i--)
                {
                    // Same id scheme as cardString: suit row j times 13 plus rank. For example, j
                    // = 1 and i = 12 gives 25, "Diamond As".
                    int id_ = j * 13 + i;
                    Button card2_ = addCard(panel_, top_, left_, "m_CardChooseB_card_" + id_.ToString(), cardString(id_), card_height_, card_width_, 1, id_, true);
                    card2_.BringToFront();
                    left_ = left_ + card_width_;
                }
                // The "no card" buttons are named 53 to 56 to stay clear of card ids 0..51. Their
                // id of -1 makes a click clear the target card.
                card_ = addCard(panel_, top_, left_, "m_CardChooseB_card_" + (53 + j).ToString(), "No card selected", card_height_, card_width_, 1, -1);
                card_.BringToFront();
                left_ = left_ + card_width_;
                top_ = top_ + card_height_;
            }
            // card_ is the last "no card" button, whose bottom ends the grid.
            AddPanelSize(panel_, bottom(card_));
            return panel_;
        }


        private Panel addFullProba(string name_, string hint_, string msg_)
        {
            Panel panel_ = AddPanel(name_, hint_);
            m_FullProba = panel_;
            Control Cancel_ = panel_.Controls["Cancel"];
            int top_ = bottom(Cancel_);
            RichTextBox TextBox1_ = new RichTextBox();
            TextBox1_.Text = msg_;
            TextBox1_.Height = 150;
            TextBox1_.Top = top_;
            TextBox1_.Width = Cancel_.Width;
            TextBox1_.BackColor = m_color_Options;
            ControlsAdd(panel_, TextBox1_);
            // This panel's Tag holds its text box rather than a back panel, which is why
            // Panel_Cancel_Click treats it separately.
            panel_.Tag = TextBox1_;
            AddPanelSize(panel_, bottom(TextBox1_));
            return panel_;
        }

        private void setTextNumberPlayer()
        {
            // Panels are found by name here, so this only works after addOptions has added the
            // "Add" and "Remove" buttons.
            Controls["Options_Options"].Controls["Add"].Text = "Add Player (current: " + nbPlayers() + ")";
            Controls["Options_Options"].Controls["Remove"].Text = "Remove Player  (current: " + nbPlayers() + ")";
        }


        private Panel addOptions(string name_, string hint_)
        {
            Panel panel_ = AddPanel(name_, hint_);
            m_Options = panel_;
            Control Cancel_ = panel_.Controls["Cancel"];

            // Cancel goes back to the menu panel, which was created earlier.
            panel_.Tag = m_Menu;

            int top_ = bottom(Cancel_);
            //------
            Button MC_ = new Button();
            MC_.Height = m_button_size;
            MC_.Top = top_;
            MC_.Width = Cancel_.Width;
            MC_.Name = "NbMC";
            MC_.Text = "Nb of simulation : " + m_nbSimulation.ToString();
            MC_.BackColor = m_color_Options;
            MC_.Click += MC_Click;
            MC_.TextAlign = ContentAlignment.MiddleLeft;
            ControlsAdd(panel_, MC_);
            top_ = bottom(MC_);

            //------
            Button add_ = new Button();
            add_.Height = m_button_size;
            add_.Top = top_;
            add_.Width = Cancel_.Width;
            add_.Name = "Add";
            add_.Text = "Add Player (current: " + nbPlayers() + ")";
            add_.BackColor = m_color_Options;
            add_.Click += add_Click;
            add_.TextAlign = ContentAlignment.MiddleLeft;
            ControlsAdd(panel_, add_);
            top_ = bottom(add_);
            //------
            Button remove_ = new Button();
            remove_.Height = m_button_size;
            remove_.Top = top_;
            remove_.Width = Cancel_.Width;
            remove_.Name = "Remove";
            remove_.Text = "Remove Player  (current: " + nbPlayers() + ")";
            remove_.BackColor = m_color_Options;
            remove_.Click += Player_Remove_Click;
            remove_.TextAlign = ContentAlignment.MiddleLeft;
            ControlsAdd(panel_, remove_);
            top_ = bottom(remove_);

            //------
            Button reset_ = new Button();
            reset_.Height = m_button_size;
            reset_.Top = top_;
            reset_.Width = Cancel_.Width;
            reset_.Name = "ResetOptions";
            reset_.Text = "Reset all cards";
            reset_.BackColor = m_color_Options;
            reset_.Click += reset_Click;
            reset_.TextAlign = ContentAlignment.MiddleLeft;
            ControlsAdd(panel_, reset_);
            top_ = bottom(reset_);

            Button about_ = new Button();
            about_.Height = m_button_size;
            about_.Top = top_;
            about_.Width = Cancel_.Width;
            about_.Name = "AboutOptions";
            about_.Text = "About";
            about_.BackColor = m_color_Options;
            about_.Click += about_Click;
            about_.TextAlign = ContentAlignment.MiddleLeft;
            ControlsAdd(panel_, about_);
            

            AddPanelSize(panel_, bottom(about_));


            // Runs before any player panel exists, so nbPlayers falls back to its
            // construction-time count.
            setTextNumberPlayer();
            
            return panel_;
        }
        private Panel addNbMC(string name_, string hint_)
        {
            // The combo box offers preset counts but also accepts typed text. McSim_Click parses
            // it and writes any failure into the "Error" box.
            Panel panel_ = AddPanel(name_, hint_);
            m_NbMC = panel_;
            Control Cancel_ = panel_.Controls["Cancel"];
            // Cancel returns to the Options panel.
            panel_.Tag = m_Options;
            int top_ = bottom(Cancel_);
            //------
            TextBox text_ = new TextBox();
            text_.Height = m_button_size;
            text_.Top = top_;
            text_.Width = Cancel_.Width;
            text_.Name = "NbMCText";
            text_.Text = "Nb of simulations";
            text_.BackColor = m_color_Options;
            text_.ReadOnly = true;
            ControlsAdd(panel_, text_);
            top_ = bottom(text_);

            ComboBox col_ = new ComboBox();
            col_.Height = m_button_size;
            col_.Top = top_;
            col_.Width = Cancel_.Width;
            col_.Name = "McSim";
            col_.Text = m_nbSimulation.ToString();
            col_.BackColor = m_color_Options;
            col_.Items.Add(1000);
            col_.Items.Add(10000);
            col_.Items.Add(100000);
            col_.Items.Add(1000000);
            ControlsAdd(panel_, col_);
            top_ = bottom(col_);

            TextBox text2_ = new TextBox();
            text2_.Height = 40;
            text2_.Top = top_;
            text2_.Width = Cancel_.Width;
            text2_.Name = "Error";
            text2_.Text = "";
            text2_.BackColor = m_color_Options;
            text2_.ReadOnly = true;
            text2_.Multiline = true;
            ControlsAdd(panel_, text2_);
            top_ = bottom(text2_);
            //------
            Button OK_ = new Button();
            OK_.Height = m_button_size;
            OK_.Top = top_;
            OK_.Width = Cancel_.Width;
            OK_.Name = "OK";
            OK_.Text = "Apply";
            OK_.BackColor = m_color_Options;
            OK_.Click += McSim_Click;
            OK_.TextAlign = ContentAlignment.MiddleLeft;
            ControlsAdd(panel_, OK_);
            top_ = bottom(OK_);

            AddPanelSize(panel_, bottom(OK_));
            return panel_;
        }

        private Panel addCalculate(string name_, string hint_, int top_)
        {
            // The Calculate bar has no Cancel, and without the Options_ prefix hidePanels never
            // hides it. AddPanelSize docks it at the bottom, then its top is moved under the
            // table.
            Panel panel_ = AddPanel(name_, hint_);
            Control Cancel_ = panel_.Controls["Cancel"];
            ControlsRemove(panel_, Cancel_);

            m_Calculate = panel_;
            //------
            Button OK_ = new Button();
            OK_.Height = m_button_size;
            OK_.Top = 0;
            OK_.Width = panel_.Width;
            OK_.Name = "Calculate";
            OK_.Text = "Calculate Probabilities (first call quite slow ~30s)";
            OK_.BackColor = m_color_Options;
            OK_.Click += CalculateB_Click;
            OK_.TextAlign = ContentAlignment.MiddleLeft;
            ControlsAdd(panel_, OK_);

            AddPanelSize(panel_, bottom(OK_));
            panel_.Top = top_;
            panel_.Visible = true;
            return panel_;
        }

        private Panel addMenu(string name_, string hint_)
        {
            // Menu bar whose single "Tools" button opens the Options panel. Its Cancel is removed
            // so only that button shows.
            Panel panel_ = AddPanel(name_, hint_);
            Control Cancel_ = panel_.Controls["Cancel"];
            ControlsRemove(panel_, Cancel_);

            m_Menu = panel_;
            panel_.Tag = m_Options;
            //------
            Button OK_ = new Button();
            OK_.Height = m_button_size;
            OK_.Top = 0;
            OK_.Width = panel_.Width;
            OK_.Name = "Menu";
            OK_.Text = "Tools";
            OK_.BackColor = m_color_Options;
            OK_.Click += Menu_Click;
            OK_.TextAlign = ContentAlignment.MiddleLeft;
            ControlsAdd(panel_, OK_);

            AddPanelSize(panel_, bottom(OK_));

            return panel_;
        }

        private Panel addAbout(string name_, string hint_)
        {
            // Stacks four read-only text rows below Cancel. Cancel returns to Options.
            Panel panel_ = AddPanel(name_, hint_);
            m_About = panel_;
            Control Cancel_ = panel_.Controls["Cancel"];
            panel_.Tag = m_Options;
            int top_ = bottom(Cancel_);
            //------
            TextBox text_ = new TextBox();
            text_.Height = m_button_size;
            text_.Top = top_;
            text_.Width = Cancel_.Width;
            text_.Name = "AboutText0";
            text_.Text = "Poker Proba";
            text_.BackColor = m_color_Options;
  
            text_.ReadOnly = true;
            text_.TextAlign = HorizontalAlignment.Left;
            ControlsAdd(panel_, text_);
            top_ = bottom(text_);

            TextBox text2_ = new TextBox();
            text2_.Height = m_button_size;
            text2_.Top = top_;
            text2_.Width = Cancel_.Width;
            text2_.Name = "AboutText";
            text2_.Text = "Beta version 1.0";
            text2_.BackColor = m_color_Options;
            text2_.ReadOnly = true;
            text2_.TextAlign = HorizontalAlignment.Left;
            ControlsAdd(panel_, text2_);
            top_ = bottom(text2_);

            TextBox text3_ = new TextBox();
            text3_.Height = m_button_size;
            text3_.Top = top_;
            text3_.Width = Cancel_.Width;
            text3_.Name = "AboutText2";
            text3_.Text = "Alex Martin & Sam Bernard";
            text3_.BackColor = m_color_Options;
            text3_.TextAlign = HorizontalAlignment.Left;
            text3_.ReadOnly = true;
            ControlsAdd(panel_, text3_);
            top_ = bottom(text3_);

            TextBox text4_ = new TextBox();
            text4_.Height = m_button_size;
            text4_.Top = top_;
            text4_.Width = Cancel_.Width;
            text4_.Name = "AboutText3";
            text4_.Text = "London 2016";
            text4_.BackColor = m_color_Options;
            text4_.ReadOnly = true;
            text4_.TextAlign = HorizontalAlignment.Left;
            ControlsAdd(panel_, text4_);
            top_ = bottom(text4_);

            AddPanelSize(panel_, bottom(text4_));
            return panel_;
        }

        private Panel addReset(string name_, string hint_)
        {
            // Confirmation step: only its Apply button runs reset_Click_real, while Cancel returns
            // to Options.
            Panel panel_ = AddPanel(name_, hint_);
            m_Reset = panel_;

            Control Cancel_ = panel_.Controls["Cancel"];
            panel_.Tag = m_Options;
            int top_ = bottom(Cancel_);
            //------
            TextBox text_ = new TextBox();
            text_.Height = m_button_size;
            text_.Top = top_;
            text_.Width = Cancel_.Width;
            text_.Name = "Text";
            text_.Text = "Do you want to reset all cards?";
            text_.BackColor = m_color_Options;
            text_.ReadOnly = true;
            ControlsAdd(panel_, text_);
            top_ = bottom(text_);


            Button OK_ = new Button();
            OK_.Height = m_button_size;
            OK_.Top = top_;
            OK_.Width = Cancel_.Width;
            OK_.Name = "OK";
            OK_.Text = "Apply";
            OK_.BackColor = m_color_Options;
            OK_.Click += reset_Click_real;
            OK_.TextAlign = ContentAlignment.MiddleLeft;
            ControlsAdd(panel_, OK_);
            top_ = bottom(OK_);

            AddPanelSize(panel_, bottom(OK_));
            return panel_;
        }

        private string cardString(int id_)
        {
            // Splits an id into suit and rank. For example, 25 gives suit 1 and rank 12, "Diamond
            // As", and 0 gives "Club 2".
            int color_ = id_ / 13;
            int rank_ = id_ - color_ * 13;
            return cardString(color_, rank_);
        }
        private string cardString(int color_, int rank_)
        {
            return cardColorString(color_) + " " + cardRankString(rank_);
        }
        /// <summary>
        /// Ranks 0..8 print as the numbers 2..10. Ranks 9 to 12 become Jack, Queen, King and As.
        /// </summary>
        private string cardRankString(int rank_)
        {
            string rankString_;
            if (rank_ == 12)
            {
                rankString_ = "As";
            }
            else if (rank_ == 11)
            {
                rankString_ = "King";
            }
            else if (rank_ == 10)
            {
                rankString_ = "Queen";
            }
            else if (rank_ == 9)
            {
                rankString_ = "Jack";
            }
            else
            {
                rankString_ = (rank_ + 2).ToString();
            }
            return rankString_;
        }

        private string cardColorString(int color_)
        {
            // Any suit outside 0..3 yields "Unknown" instead of throwing.
            string colorString_;
            if (color_ == 0)
            {
                colorString_ = "Club";
            }
            else if (color_ == 1)
            {
                colorString_ = "Diamond";
            }
            else if (color_ == 2)
            {
                colorString_ = "Spade";
            }
            else if (color_ == 3)
            {
                colorString_ = "Heart";
            }
            else
            {
                colorString_ = "Unknown";
            }
            return colorString_;
        }
        /// <summary>
        /// Starts with the text "%" and an empty tag. CalculateB_Click_Help later replaces both
        /// with the rounded percentage and the full result text that ShowProbaFull_Click displays.
        /// </summary>
        private Button addButtonProba(Control parent_, int top_, int left_, string name_, string hint_, int height_, int width_)
        {
            Button button_ = new Button();
            button_.Tag = new TagClass(-1, "", false);

            button_.Text = "%";
            button_.Font = new Font(button_.Font.FontFamily, 7);
            button_.Name = name_;
            button_.Top = top_;
            button_.Left = left_;
            button_.Height = height_;
            button_.Width = width_;
            button_.BringToFront();
            button_.Click += ShowProbaFull_Click;

            toolTip1.SetToolTip(button_, hint_);

            ControlsAdd(parent_, button_);

            return button_;
        }


        #endregion addControl
        #region eventGUI



        private string getCardFileNameFromId(int id_)
        {
            // Maps an id to an image file. Ids 0..51 and 100 give "<id>.png", and any other id, -1
            // included, gives "noSelect.png". Small mode adds "_s1", so 7 becomes "7_s1.png".
            string resize_ = "";
            if (m_use_small)
            {
                resize_ = "_s1";
            }
            if (id_ < 0 || id_ > 51)
            {
                if (id_ != 100)
                {
                    return m_path + "noSelect" + resize_ + ".png";
                }
            }
            return m_path + id_.ToString() + resize_ + ".png";
        }

        private void ShowProbaFull_Click(object sender, EventArgs e)
        {
            // Stale results are recalculated first, so after a successful run the text shown
            // matches the current cards.
            if (!isDoneButtonPlayerProbaDone())
            {
                CalculateB_Click(sender, e);
            }
            Button button_ = (Button)sender;
            TagClass tag_ = (TagClass)button_.Tag;

            ((RichTextBox)m_FullProba.Tag).Text = tag_.m_tag;
            hidePanels(m_FullProba);
        }

        private void showButtonPlayerProbaToCalculate()
        {
            // Marks the Calculate button and all ten % buttons as stale. Callers do this after any
            // change to cards or players.
            m_Calculate.Controls["Calculate"].BackColor = m_color_ToCalculate;
            for (int i = 10; i > 0; i--)
            {
                Control Player_ = Controls["Player" + i.ToString()];
                Player_.Controls["proba"].BackColor = m_color_ToCalculate;
            }
        }
        private void showButtonPlayerProbaDone()
        {
            m_Calculate.Controls["Calculate"].BackColor = m_color_Button;
            for (int i = 10; i > 0; i--)
            {
                Control Player_ = Controls["Player" + i.ToString()];
                Player_.Controls["proba"].BackColor = m_color_Button;
            }
        }

        private bool isDoneButtonPlayerProbaDone()
        {
            // Results count as current only while the Calculate button has the plain button color
            // set by showButtonPlayerProbaDone.
            return m_Calculate.Controls["Calculate"].BackColor == m_color_Button;
        }
        private string getNameFromName(string name_, int id_)
        {
            string name2_;
            // Reads a player name starting at id_. It returns "Player10" if those eight characters
            // match, else the seven-character "PlayerN", so "Player3 x" gives "Player3". Text
            // shorter than id_ + 7 makes Substring throw.
            if (id_ + "Player10".Length <= name_.Length)
            {
                name2_ = name_.Substring(id_, "Player10".Length);
                if (name2_ == "Player10")
                {
                    return name2_;
                }
            }
            name2_ = name_.Substring(id_, "Playerx".Length);
            return name2_;
        }

        private void Player_Remove_Click(object sender, EventArgs e)
        {
            // Hides the highest-numbered visible player, never Player1 since the loop stops at 2.
            // Its cards are cleared first, so they return to the chooser and to m_cards.
            for (int i = 10; i > 1; i--)
            {
                Control Player_ = Controls["Player" + i.ToString()];
                if (Player_.Visible)
                {
                    removeCard((Button)Player_.Controls["1"]);
                    removeCard((Button)Player_.Controls["2"]);
                    Player_.Visible = false;
                    setTextNumberPlayer();
                    showButtonPlayerProbaToCalculate();
                    return;
                }
            }
        }
        private void Card_Out_Click(object sender, EventArgs e)
        {
            MenuItem menu_ = (MenuItem)sender;
            string name_ = menu_.Text;
            name_ = getNameFromName(name_, 0);
            Controls[name_ + " 0"].BackColor = Color.Red;
            showButtonPlayerProbaToCalculate();
        }

        private void Card_In_Click(object sender, EventArgs e)
        {
            MenuItem menu_ = (MenuItem)sender;
            string name_ = menu_.Text;
            name_ = getNameFromName(name_, 0);
            Controls[name_ + " 0"].BackColor = Color.Lime;
        }
        private void Card_Click(object sender, EventArgs e)
        {
            Button button_ = (Button)sender;
            // The chooser's Tag records which card button is being edited, and checkCardAndUpdate
            // reads it.
            m_CardChooseB.Tag = button_;
            m_CardChooseB.BringToFront();
            hidePanels(m_CardChooseB);
            // A panel takes no focus: the first "no card" button, never hidden, takes it so that
            // Escape reaches CardChooseB_KeyDown.
            m_CardChooseB.Controls["m_CardChooseB_card_53"].Focus();
        }

        private bool removeCard(Button but_)
        {
            // Releases the button's card, if any, back to the chooser and m_cards and marks
            // results stale, then shows the no-card image. A button that is already empty is only
            // reset.
            TagClass tag_ = (TagClass)but_.Tag;
            int id_ = tag_.m_id;
            if (id_ != -1)
            {
                m_CardChooseB.Controls["m_CardChooseB_card_" + id_.ToString()].Visible = true;
                m_cards[id_] = false;
                showButtonPlayerProbaToCalculate();
            }
            but_.Tag = new TagClass(-1, "", false);
            GetImageCard(but_);
            return true;
        }

        private void Panel_Cancel_Click(object sender, EventArgs e)
        {
            Button Cancel_ = (Button)sender;
            Panel parent_ = (Panel)Cancel_.Parent;
            // Normally Cancel goes back to the panel stored in the parent's Tag. The chooser and
            // full-result panels hold a card button and a text box there instead, so they return
            // to the menu.
            if (parent_ == m_CardChooseB)
            {
                hidePanels(m_Menu);
                return;
            }
            else if (parent_ == m_FullProba)
            {
                hidePanels(m_Menu);
                return;
            }

            Panel oldPanel_ = (Panel)parent_.Tag;
            hidePanels(oldPanel_);
        }

        private void CardChooseB_Click(object sender, EventArgs e)
        {
            Button card_ = (Button)sender;
            TagClass tag_ = (TagClass)card_.Tag;
            if (!card_.Enabled)
            {
                return;
            }
            // checkCardAndUpdate returns 0 when the card is taken elsewhere, leaving the chooser
            // open. It returns 1 when the same card is picked again, closing the chooser without
            // marking results stale, and 2 after a real change.
            int status_ = checkCardAndUpdate(tag_.m_id);
            if (status_ == 0)
            {
                return;
            }
            m_CardChooseB.Visible = false;
            if (status_ > 1)
            {
                showButtonPlayerProbaToCalculate();
            }
            hidePanels(m_Menu);
        }
        private void CardChooseB_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the chooser without changing the target card, and no other panel is
            // shown.
            if (e.KeyCode == Keys.Escape)
            {
                m_CardChooseB.Visible = false;
            }
        }

        private void MC_Click(object sender, EventArgs e)
        {
            hidePanels(m_NbMC);
            m_NbMC.Controls["McSim"].Focus();
            
        }
        #endregion eventGUI

        #region calculate
        private void findCurrentFolderExe()
        {
            // A folder counts as found only if noSelect.png exists in it. Paths end in a directory
            // separator because file names are appended directly.
            m_path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar + "Ressources" + Path.DirectorySeparatorChar;

            // Each candidate folder is recorded so the error message can list them all. m_path
            // keeps the last one tried, even if none is found.
            List<string> paths_ = new List<string>();
            paths_.Add(m_path);

            if (!System.IO.File.Exists(m_path + "noSelect.png"))
            {
                m_path = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + Path.DirectorySeparatorChar + "New Folder" + Path.DirectorySeparatorChar;
                m_path = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + Path.DirectorySeparatorChar + "Ressources" + Path.DirectorySeparatorChar;
                paths_.Add(m_path);
                if (!System.IO.File.Exists(m_path + "noSelect.png"))
                {
                    Uri sourceUri = new Uri(Assembly.GetEntryAssembly().GetName().CodeBase);
                    m_path = new FileInfo(sourceUri.AbsolutePath).Directory.FullName + Path.DirectorySeparatorChar + "Ressources" + Path.DirectorySeparatorChar;
                    m_path = new FileInfo(sourceUri.AbsolutePath).Directory.FullName + Path.DirectorySeparatorChar + "New Folder" + Path.DirectorySeparatorChar;
                    paths_.Add(m_path);
                    if (!System.IO.File.Exists(m_path + "noSelect.png"))
                    {
                        string str_ = "";
                        foreach (string path_ in paths_)
                        {
                            str_ += path_ + "\n";
                        }
                        MessageBox.Show("#Err: Can't find ressource folder for images. Tried: \n" + str_);
                    }
                }
            }
        }
        private int checkCardAndUpdate(int id_)
        {
            // The target is the card button saved by Card_Click. For example, replacing card 5
            // with 20 frees m_cards[5] and shows its chooser button, then marks 20 used and hides
            // its button.
            Button but2cardChoose_ = (Button)m_CardChooseB.Tag;
            TagClass tag_ = (TagClass)but2cardChoose_.Tag;
            int id2_ = tag_.m_id;
            if (id2_ == id_)
            {
                return 1;
            }
            if (id_ == -1)
            {
                removeCard(but2cardChoose_);
            }
            else
            {
                // Refuses a card already on the table or in another hand, keeping each id in at
                // most one place.
                if (m_cards[id_])
                {
                    MessageBox.Show("Card already used");
                    return 0;
                }
                if (id2_ != -1)
                {
                    m_cards[id2_] = false;
                    m_CardChooseB.Controls["m_CardChooseB_card_" + id2_.ToString()].Visible = true;
                }
                but2cardChoose_.Tag = new TagClass(id_, "", false);
                GetImageCard(but2cardChoose_);

                m_cards[id_] = true;
                m_CardChooseB.Controls["m_CardChooseB_card_" + id_.ToString()].Visible = false;
            }
            return 2;
        }

        private int calculateIDCardCR(int color_, int rank_)
        {
            // For example, suit 2 and rank 5 give 31, while a rank of 13 or more or a suit of 4 or
            // more gives -1.
            if (rank_ >= 13 || color_ >= 4)
            {
                return -1;
            }
            return color_ * 13 + rank_;
        }

        private int calculateIDCard(Button but_)
        {
            TagClass tag_ = (TagClass)but_.Tag;
            return tag_.m_id;
        }
        private int calculateIDCardPlayer(int playerNb_, int cardNb_)
        {
            string player_ = "Player" + playerNb_.ToString();
            Control panel_ = Controls[player_];
            // Player panels name their card buttons "1" and "2".
            Button but_ = (Button)panel_.Controls[cardNb_.ToString()];
            return calculateIDCard(but_);
        }

        private bool calculateActivePlayer(int playerNb_)
        {
            string player_ = "Player" + playerNb_.ToString();
            string playerActive_ = player_ + " 0";
            return Controls[playerActive_].BackColor == Color.Lime;
        }
        private bool calculateExistPlayer(int playerNb_)
        {
            string player_ = "Player" + playerNb_.ToString();
            // A player panel's Visible flag alone decides whether that player takes part in a
            // calculation.
            return Controls[player_].Visible;
        }
        private int calculateIDCardTable(int cardNb_)
        {
            Control panel_ = Controls["Table"];
            Button but_ = (Button)panel_.Controls[cardNb_.ToString()];
            return calculateIDCard(but_);
        }

        public void GetImageCard(Button but_, bool forceResize_=false)
        {
            TagClass tag_ = (TagClass)but_.Tag;
            // The image follows the tag's id, so callers set the Tag first.
            // The old image is this button's own copy, so it is freed once replaced.
            System.Drawing.Image old_ = but_.Image;
            using (System.Drawing.Image file_ = System.Drawing.Image.FromFile(getCardFileNameFromId(tag_.m_id)))
            {
                but_.Image = new Bitmap(file_);
            }
            if (old_ != null)
            {
                old_.Dispose();
            }
        }
        public static System.Drawing.Bitmap ResizeImage(System.Drawing.Image image, int width, int height)
        {
            // Redraws the image into a new bitmap of the given size with high-quality settings,
            // keeping the source's resolution. The caller owns the returned bitmap.
            System.Drawing.Rectangle destRect = new System.Drawing.Rectangle(0, 0, width, height);
            System.Drawing.Bitmap destImage = new System.Drawing.Bitmap(width, height);

            destImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);

            using (var graphics = System.Drawing.Graphics.FromImage(destImage))
            {
                graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

                using (var wrapMode = new System.Drawing.Imaging.ImageAttributes())
                {
                    // TileFlipXY mirrors the source past its edges, so border pixels don't blend
                    // with empty space when scaled.
                    wrapMode.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipXY);
                    graphics.DrawImage(image, destRect, 0, 0, image.Width, image.Height, System.Drawing.GraphicsUnit.Pixel, wrapMode);
                }
            }
            return destImage;
        }

        private void CalculateB_Click(object sender, EventArgs e)
        {
            Control CalculateB_ = m_Calculate.Controls["Calculate"];
            CalculateB_.Text = "Calculate Probabilities ... wait .... (30s)";
            // The run blocks this thread, so the waiting text is painted first.
            Application.DoEvents();
            CalculateB_Click_Help();
            // After the first run, this handler is swapped for CalculateB2_Click, which does the
            // same work without the waiting text. Removing both before adding one leaves exactly
            // one attached, since -= does nothing when a handler is absent.
            CalculateB_.Click -= CalculateB_Click;
            CalculateB_.Click -= CalculateB2_Click;
            CalculateB_.Click += CalculateB2_Click;
            CalculateB_.Text = "Calculate Probabilities";
        }
        private void CalculateB2_Click(object sender, EventArgs e)
        {
            CalculateB_Click_Help();
        }

        private void CalculateB_Click_Help()
        {
            try
            {
                // Any exception, including an error CardInputs reports, goes to a message box and
                // leaves results marked stale, since showButtonPlayerProbaDone is skipped.
                CardInputs cardsInput_ = new CardInputs();
                cardsInput_.nbSimulations_set(m_nbSimulation);
                
                int table1_ = calculateIDCardTable(1);
                int table2_ = calculateIDCardTable(2);
                int table3_ = calculateIDCardTable(3);
                int table4_ = calculateIDCardTable(4);
                int table5_ = calculateIDCardTable(5);

                // Empty table slots are sent as id -1.
                cardsInput_.table_push_back(table1_, table2_, table3_, table4_, table5_);

                for (int i = 1; i < 11; i++)
                {
                    // Only visible players are sent, in player-number order, so results are
                    // indexed by position among visible players, not by player number.
                    if (calculateExistPlayer(i))
                    {
                        int card1_ = calculateIDCardPlayer(i, 1);
                        int card2_ = calculateIDCardPlayer(i, 2);
                        cardsInput_.players_push_back(true, card1_, card2_);
                     }
                }

                cardsInput_.calculateGain();
                if (cardsInput_.isError())
                {
                    throw new System.Exception(cardsInput_.error());
                }
                int nbPlayerOut_ = 0;
                for (int i = 1; i < 11; i++)
                {
                    if (calculateExistPlayer(i))
                    {
                        // Counts visible players in the same order they were pushed, so index k -
                        // 1 belongs to the k-th one.
                        nbPlayerOut_++;

                        // The result is handled as a fraction rounded to one decimal place in
                        // percent. For example, 0.45678 gives 456.78, rounds to 457, then becomes
                        // 45.7 and "45.7%".
                        double probaWin_ = Convert.ToDouble(Convert.ToInt32(1000 * cardsInput_.getProbaWin(nbPlayerOut_ - 1))) / 10;
                        string probaWinFull_ = cardsInput_.getProbaWinFullString(nbPlayerOut_ - 1);
                        Control Player_ = Controls["Player" + i.ToString()];

                        Player_.Controls["proba"].Text = probaWin_.ToString() + "%";

                        // The tag keeps the full text for ShowProbaFull_Click, with line feeds
                        // turned into platform line breaks.
                        Player_.Controls["proba"].Tag = new TagClass(-1, "Player " + i.ToString() + ":" + System.Environment.NewLine
                            + probaWinFull_.Replace("\n", System.Environment.NewLine), true);
                    }
                }
                showButtonPlayerProbaDone();
            }
            catch (System.Exception excep_)
            {
                MessageBox.Show(excep_.ToString());
                return;
            }
        }

        private void McSim_Click(object sender, EventArgs e)
        {
            try{
                string val_ = m_NbMC.Controls["McSim"].Text;
                // Convert.ToInt32 throws on text that isn't a whole number in Int32 range, e.g.
                // "abc" or "1e6", so the panel stays open with an error. A valid value goes
                // through the setter's clamp and returns to Options.
                nbSimulations = Convert.ToInt32(val_);
                hidePanels(m_Options);
            }
            catch
            {
                m_NbMC.Controls["Error"].Text="Please enter a valid number";
                m_NbMC.Controls["McSim"].Focus(); 
            }
        }

        private void reset_Click(object sender, EventArgs e)
        {
            hidePanels(m_Reset);
        }

        private void about_Click(object sender, EventArgs e)
        {
            hidePanels(m_About);
        }
        private void reset_Click_real(object sender, EventArgs e)
        {
            // Clears both cards of all ten players, hidden ones included, then all five table
            // cards. Each clear has its own try, so one failure doesn't stop the rest.
            for (int id = 1; id < 11; id++)
            {
                try
                {
                    Control Player_ = Controls["Player" + id.ToString()];
                    removeCard((Button)Player_.Controls["1"]);
                    removeCard((Button)Player_.Controls["2"]);
                }
                catch { }
            }
            for (int id = 1; id < 6; id++)
            {
                try
                {
                    Control Table = Controls["Table"];
                    removeCard((Button)Table.Controls[id.ToString()]);
                }
                catch { }
            }
            hidePanels(m_Options);
        }

        private void MainForm_Resize(object sender, EventArgs e)
        {
            if (m_initialize)
            {
                return;
            }
            resizeAll(this);
        }
        #endregion calculate

        #region help
        private void ControlsAdd(Control parent_, Control control_)
        {
            // Every built control passes through here so its starting bounds are stored. Adding
            // twice with the same parent and child names throws.
            parent_.Controls.Add(control_);
            m_sizesOri.Add(NameOri(control_), new ControlSize(control_));
        }
        private void ControlsRemove(Control parent_, Control control_)
        {
            // Removal leaves the control's m_sizesOri entry in place.
            parent_.Controls.Remove(control_);
        }

        private string NameOri(Control control_)
        {
            // Keys take the form "Parent::Child", e.g. "Player1::proba". A control with no parent
            // gets "::Name".
            if (control_.Parent == null)
            {
                return "::" + control_.Name;
            }
            return control_.Parent.Name + "::" + control_.Name;
        }


        private int nbPlayers()
        {
            int nbPlayer = 0;
            for (int i = 1; i < 11; i++)
            {
                Control Player_ = Controls["Player" + i.ToString()];
                // A missing Player1 means the form is still being built, and 2 matches the players
                // that start visible.
                if (Player_ == null)
                {
                    return 2;
                }
                if (Player_.Visible)
                {
                    nbPlayer++;
                }
            }
            return nbPlayer;
        }

        private void updateNbPlayers(int nbPlayer_)
        {
        }
        private void add_Click(object sender, EventArgs e)
        {
            // Shows the lowest-numbered hidden player and does nothing if all ten are visible.
            // That player's cards were cleared when it was hidden, or were never set.
            for (int i = 1; i < 11; i++)
            {
                Control Player_ = Controls["Player" + i.ToString()];
                if (Player_.Visible == false)
                {
                    Player_.Visible = true;
                    setTextNumberPlayer();
                    showButtonPlayerProbaToCalculate();
                    return;
                }
            }
        }
        private Panel panelVisible()
        {
            // Returns the first visible control whose name starts with Options_, in Controls
            // order, or the menu panel if none is visible.
            foreach (Control control_ in Controls)
            {
                string name_ = control_.Name;
                string test_ = "Options_";
                if (control_.Visible == false || name_.Length < test_.Length || name_.Substring(0, test_.Length) != test_)
                {
                    continue;
                }
                return (Panel)control_;
            }
            return m_Menu;
        }
        private void hidePanels(Panel panel_)
        {
            // Panel switcher: hides every form child whose name starts with Options_, then shows
            // the requested panel. Controls with other names, such as the table, players and
            // Calculate bar, are left alone.
            foreach (Control control_ in Controls)
            {
                string name_ = control_.Name;
                string test_ = "Options_";
                if (name_.Length < test_.Length || name_.Substring(0, test_.Length) != test_)
                {
                    continue;
                }
                control_.Visible = false;
            }
            panel_.Visible = true;
        }
        //----

        private void Menu_Click(object sender, EventArgs e)
        {
            hidePanels(m_Options);
        }
        #endregion help

    }
}
