/// <summary>
/// The caller-owned settings block that frmConfig edits: five 4-byte values at offsets 0, 4, 8, 12 and 16.
/// </summary>
public struct CONFIG
{
	public int fps;
	public int loop;
	public int color;
	public int fuzz;
	public Dither_Method dither;
}
