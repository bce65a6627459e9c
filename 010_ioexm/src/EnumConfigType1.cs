namespace ioexm
{
	/// <summary>
	/// Analog unit codes as usSetup.CancelEditing names them: the first four are the units of
	/// usAnalog1, the next seven those of usAnalog2, FRA that of usAnalog3 (same codes as in
	/// usSetup.SettingUnit).
	/// </summary>
	public enum EnumConfigType1
	{
		NONE_LTA4 = IodManager.TYPE_AMI2HT,
		LTA4 = IodManager.TYPE_AMO1HT,
		LTAD3 = IodManager.TYPE_AMM3HT,
		LT4N = IodManager.TYPE_ALM3LT,
		NONE_AD4M = IodManager.TYPE_AMI8HT,
		NONE_DA4M = IodManager.TYPE_AVO2HT,
		AD4M = IodManager.TYPE_AMM6HT,
		DA4M = IodManager.TYPE_AMI2LT,
		DA4N = IodManager.TYPE_AMI4LT,
		AD4N = IodManager.TYPE_ARI8LT,
		WL4 = IodManager.TYPE_ARI8LRJ,
		FRA = IodManager.TYPE_ARI8HT
	}
}
