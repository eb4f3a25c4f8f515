/// <summary>
/// Six dither choices, listed in the same order as the dialog's dither list.
/// </summary>
public enum Dither_Method
{
	Burkes,
	Floyd,
	JNN,
	Ordered,
	Sierra,
	Stucki
}
