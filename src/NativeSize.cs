/// <summary>
/// Three size choices, Small, Medium and Large, valued 0 to 2.
/// </summary>
public enum NativeSize{
	Small,
	Medium,
	Large
}
