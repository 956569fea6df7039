namespace api.response.data
{
	/// <summary>
	/// The user's account: level, experience, gold, stones (paid and free) and energy.
	/// </summary>
	public class Users
	{
		public int user_id { get; set; }

		public int level { get; set; }

		public int exp { get; set; }

		public int next_exp { get; set; }

		public int gold { get; set; }

		public int point { get; set; }

		public int free_point { get; set; }

		public int max_energy { get; set; }

		public int GetAllPoint()
		{
			return point + free_point;
		}

		/// <summary>Free stones are spent first.</summary>
		public void MinusAllPoint(int num)
		{
			int free = System.Math.Min(free_point, num);
			free_point -= free;
			point -= num - free;
		}

		public int GetEnergyMax()
		{
			return max_energy;
		}

		public void ReplaceLevel(int level)
		{
			this.level = level;
		}

		public void ReplaceMaxExp(int nextExp)
		{
			next_exp = nextExp;
		}

		public void ReplaceExp(int exp, int nextExp)
		{
			this.exp = exp;
			next_exp = nextExp;
		}

		public void AddGold(int gold)
		{
			this.gold += gold;
		}

		/// <summary>The tutorial's step; GameState.TutorialStep.End when it is over.</summary>
		public int tutorial_step { get; set; }
	}
}
