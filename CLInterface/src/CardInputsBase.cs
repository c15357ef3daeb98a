using System;
using System.Globalization;
using System.Runtime.InteropServices;

namespace CLInterface
{
	//////////////////////////////////////
	//
	// CardInputsBase
	//
	// The Texas Hold'em Monte Carlo engine behind CardInputs. It lives in the 88 bytes that
	// CardInputs allocates; players, results and texts live in unmanaged memory of its own.
	// Card id = suit * 13 + rank (rank 0 = two ... 12 = ace), -1 = a card not known.
	//
	//////////////////////////////////////

	internal unsafe struct CardInputsBase
	{
		private const int NbCategories = 9;
		// Per player: the win share, then how often each category was the final hand.
		private const int NbResults = 1 + NbCategories;

		private static readonly string[] CategoryNames = {
			"High card", "One pair", "Two pairs", "Three of a kind", "Straight",
			"Flush", "Full house", "Four of a kind", "Straight flush" };

		// Per player: active (0 or 1), card 1, card 2.
		private int* m_players;
		private double* m_results;
		private sbyte* m_text;
		private fixed int m_table[5];
		private int m_nbPlayers;
		private int m_nbSimulations;
		public int m_error;

		public CardInputsBase* Initialize()
		{
			m_players = null;
			m_results = null;
			m_text = null;
			for (int i = 0; i < 5; i++)
			{
				m_table[i] = -1;
			}
			m_nbPlayers = 0;
			m_nbSimulations = 10000;
			m_error = 0;
			fixed (CardInputsBase* this_ = &this)
			{
				return this_;
			}
		}

		public void Destroy()
		{
			Marshal.FreeHGlobal((IntPtr)m_players);
			Marshal.FreeHGlobal((IntPtr)m_results);
			Marshal.FreeHGlobal((IntPtr)m_text);
		}

		public void set_nbSimulations(int nb_)
		{
			m_nbSimulations = nb_ < 1 ? 1 : nb_;
		}

		public void table_push_back(int card1_, int card2_, int card3_, int card4_, int card5_)
		{
			m_table[0] = card1_;
			m_table[1] = card2_;
			m_table[2] = card3_;
			m_table[3] = card4_;
			m_table[4] = card5_;
		}

		public void players_push_back(bool active_, int card1_, int card2_)
		{
			int n = m_nbPlayers + 1;
			m_players = (int*)grow(m_players, n * 3 * sizeof(int));
			m_results = (double*)grow(m_results, n * NbResults * sizeof(double));
			int* player_ = m_players + 3 * m_nbPlayers;
			player_[0] = active_ ? 1 : 0;
			player_[1] = card1_;
			player_[2] = card2_;
			for (int j = 0; j < NbResults; j++)
			{
				m_results[m_nbPlayers * NbResults + j] = 0;
			}
			m_nbPlayers = n;
		}

		/// <summary>
		/// Deals every unknown card m_nbSimulations times and shares each deal among the best
		/// active hands. Returns the first player's win probability, 0 on an error.
		/// </summary>
		public double calculateGain()
		{
			for (int i = 0; i < m_nbPlayers * NbResults; i++)
			{
				m_results[i] = 0;
			}
			int nbCards_ = 5 + 2 * m_nbPlayers;
			// The values of m_error index the messages of error().
			m_error = m_nbPlayers == 0 ? 3 : nbCards_ > 52 ? 4 : 0;
			if (m_error != 0)
			{
				return 0;
			}

			// The table's cards, then each player's; slots holds where each unknown card goes.
			int* cards_ = stackalloc int[nbCards_];
			int* slots_ = stackalloc int[nbCards_];
			int* deck_ = stackalloc int[52];
			bool* used_ = stackalloc bool[52];
			int nbSlots_ = 0;
			for (int i = 0; i < 52; i++)
			{
				used_[i] = false;
			}
			for (int i = 0; i < nbCards_; i++)
			{
				int id_ = i < 5 ? m_table[i] : m_players[3 * ((i - 5) / 2) + 1 + (i - 5) % 2];
				cards_[i] = id_;
				if (id_ < -1 || id_ > 51)
				{
					m_error = 1;
					return 0;
				}
				if (id_ >= 0)
				{
					if (used_[id_])
					{
						m_error = 2;
						return 0;
					}
					used_[id_] = true;
				}
				else if (i < 5 || m_players[3 * ((i - 5) / 2)] != 0)
				{
					slots_[nbSlots_++] = i;
				}
			}
			int nbDeck_ = 0;
			for (int i = 0; i < 52; i++)
			{
				if (!used_[i])
				{
					deck_[nbDeck_++] = i;
				}
			}

			Random random_ = new Random();
			int* seven_ = stackalloc int[7];
			int* scores_ = stackalloc int[m_nbPlayers];
			for (int sim = 0; sim < m_nbSimulations; sim++)
			{
				// A partial Fisher-Yates shuffle: the first nbSlots_ cards of the deck are dealt.
				for (int k = 0; k < nbSlots_; k++)
				{
					int r = k + random_.Next(nbDeck_ - k);
					int swap_ = deck_[k];
					deck_[k] = deck_[r];
					deck_[r] = swap_;
					cards_[slots_[k]] = deck_[k];
				}
				for (int i = 0; i < 5; i++)
				{
					seven_[i] = cards_[i];
				}
				int best_ = -1;
				int nbBest_ = 0;
				for (int p = 0; p < m_nbPlayers; p++)
				{
					scores_[p] = -1;
					if (m_players[3 * p] == 0)
					{
						continue;
					}
					seven_[5] = cards_[5 + 2 * p];
					seven_[6] = cards_[6 + 2 * p];
					scores_[p] = score(seven_);
					m_results[p * NbResults + 1 + (scores_[p] >> 20)] += 1;
					if (scores_[p] > best_)
					{
						best_ = scores_[p];
						nbBest_ = 1;
					}
					else if (scores_[p] == best_)
					{
						nbBest_++;
					}
				}
				for (int p = 0; p < m_nbPlayers; p++)
				{
					if (scores_[p] == best_)
					{
						m_results[p * NbResults] += 1.0 / nbBest_;
					}
				}
			}
			for (int i = 0; i < m_nbPlayers * NbResults; i++)
			{
				m_results[i] /= m_nbSimulations;
			}
			return m_results[0];
		}

		public double getProbaWin(int i_)
		{
			return getProbaWinFull(i_, -1);
		}

		/// <summary>
		/// How often player i_'s final hand was of category j_, 0 = high card ... 8 = straight
		/// flush; j_ = -1 gives the win share.
		/// </summary>
		public double getProbaWinFull(int i_, int j_)
		{
			if (i_ < 0 || i_ >= m_nbPlayers || j_ < -1 || j_ >= NbCategories)
			{
				return 0;
			}
			return m_results[i_ * NbResults + 1 + j_];
		}

		/// <summary>
		/// One line per category, its name and percentage, separated by "\n". The text stays
		/// valid until the next text is asked for.
		/// </summary>
		public sbyte* getProbaWinFullString(int i_)
		{
			string text_ = "";
			for (int j = 0; j < NbCategories; j++)
			{
				text_ += (j == 0 ? "" : "\n") + CategoryNames[j] + " : "
					+ (100 * getProbaWinFull(i_, j)).ToString("0.0", CultureInfo.InvariantCulture) + "%";
			}
			return setText(text_);
		}

		public sbyte* error()
		{
			string[] errors_ = { "", "A card id is outside -1..51", "The same card is given twice",
				"No player", "Not enough cards left to deal" };
			return setText(errors_[m_error]);
		}

		private sbyte* setText(string text_)
		{
			Marshal.FreeHGlobal((IntPtr)m_text);
			m_text = (sbyte*)Marshal.StringToHGlobalAnsi(text_).ToPointer();
			return m_text;
		}

		private static void* grow(void* block_, int bytes_)
		{
			// Mono's ReAllocHGlobal refuses a null block.
			IntPtr size_ = (IntPtr)bytes_;
			return (block_ == null ? Marshal.AllocHGlobal(size_) : Marshal.ReAllocHGlobal((IntPtr)block_, size_)).ToPointer();
		}

		/// <summary>
		/// The value of the best five of seven cards: the category in bits 20 and up, then up to
		/// five ranks of four bits each, most significant first, so a larger value wins.
		/// </summary>
		private static int score(int* seven_)
		{
			int* count_ = stackalloc int[13];
			int* suitMask_ = stackalloc int[4];
			int* suitCount_ = stackalloc int[4];
			for (int i = 0; i < 13; i++)
			{
				count_[i] = 0;
			}
			for (int i = 0; i < 4; i++)
			{
				suitMask_[i] = 0;
				suitCount_[i] = 0;
			}
			int mask_ = 0;
			for (int i = 0; i < 7; i++)
			{
				int rank_ = seven_[i] % 13;
				int suit_ = seven_[i] / 13;
				count_[rank_]++;
				suitMask_[suit_] |= 1 << rank_;
				suitCount_[suit_]++;
				mask_ |= 1 << rank_;
			}
			for (int s = 0; s < 4; s++)
			{
				if (suitCount_[s] >= 5)
				{
					int high_ = straightHigh(suitMask_[s]);
					if (high_ >= 0)
					{
						return (8 << 20) | (high_ << 16);
					}
					return (5 << 20) | topRanks(suitMask_[s], 5);
				}
			}
			int quad_ = -1, trips_ = -1, pair1_ = -1, pair2_ = -1;
			for (int r = 12; r >= 0; r--)
			{
				if (count_[r] == 4 && quad_ < 0)
				{
					quad_ = r;
				}
				else if (count_[r] == 3 && trips_ < 0)
				{
					trips_ = r;
				}
				else if (count_[r] >= 2 && pair1_ < 0)
				{
					pair1_ = r;
				}
				else if (count_[r] >= 2 && pair2_ < 0)
				{
					pair2_ = r;
				}
			}
			if (quad_ >= 0)
			{
				return (7 << 20) | (quad_ << 16) | topRanks(mask_ & ~(1 << quad_), 1) << 12;
			}
			if (trips_ >= 0 && pair1_ >= 0)
			{
				return (6 << 20) | (trips_ << 16) | (pair1_ << 12);
			}
			int straight_ = straightHigh(mask_);
			if (straight_ >= 0)
			{
				return (4 << 20) | (straight_ << 16);
			}
			if (trips_ >= 0)
			{
				return (3 << 20) | (trips_ << 16) | topRanks(mask_ & ~(1 << trips_), 2) << 8;
			}
			if (pair2_ >= 0)
			{
				return (2 << 20) | (pair1_ << 16) | (pair2_ << 12)
					| topRanks(mask_ & ~(1 << pair1_) & ~(1 << pair2_), 1) << 8;
			}
			if (pair1_ >= 0)
			{
				return (1 << 20) | (pair1_ << 16) | topRanks(mask_ & ~(1 << pair1_), 3) << 4;
			}
			return topRanks(mask_, 5);
		}

		/// <summary>
		/// The highest rank of five in a row within the mask, the ace also counting below the
		/// two (A-2-3-4-5 gives 3); -1 when there is none.
		/// </summary>
		private static int straightHigh(int mask_)
		{
			int wheel_ = (mask_ << 1) | (mask_ >> 12 & 1);
			for (int high_ = 12; high_ >= 3; high_--)
			{
				if ((wheel_ >> (high_ - 3) & 0x1F) == 0x1F)
				{
					return high_;
				}
			}
			return -1;
		}

		/// <summary>
		/// The n_ highest ranks of the mask, packed four bits each, highest first.
		/// </summary>
		private static int topRanks(int mask_, int n_)
		{
			int value_ = 0;
			for (int r = 12; r >= 0 && n_ > 0; r--)
			{
				if ((mask_ >> r & 1) != 0)
				{
					value_ = (value_ << 4) | r;
					n_--;
				}
			}
			return value_ << (4 * n_);
		}
	}
}
