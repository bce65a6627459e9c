namespace ioexm
{
	/// <summary>
	/// Settings page of the analog units AMI8HT, AVO2HT, AMM6HT, AMI2LT, AMI4LT, ARI8LT and
	/// ARI8LRJ: the channel rows of usAnalog1 with each unit's ranges and defaults.
	/// </summary>
	public class usAnalog2 : usAnalog1
	{
		public usAnalog2(IodManager mgr, usSetup setup, int unitIdx) : base(mgr, setup, unitIdx)
		{
		}

		/// <summary>writes the module and its terminals</summary>
		public void UpdateData()
		{
			Save();
		}
	}
}
