//Level
public enum Mission
	{
		/// <summary>
		/// Values run from 0 for Mission1 to 9 for Mission10.
		/// </summary>
		Mission1,
		Mission2,
		Mission3,
		Mission4,
		Mission5,
		Mission6,
		Mission7,
		Mission8,
		Mission9,
		Mission10
}
