using System;

namespace AGifExport.Example
{
  /// <summary>
  /// Stands in for the host program that owns the settings block: fills a CONFIG, opens the
  /// Gif Settings dialog on it and prints the block once the dialog closes.
  /// </summary>
  internal static class Program
  {
    [STAThread]
    private static unsafe void Main(string[] args)
    {
      CONFIG config = args.Length == 0
        ? new CONFIG { fps = 15, loop = 0, color = 64, fuzz = 0, dither = Dither_Method.Floyd }
        : new CONFIG { fps = int.Parse(args[0]), loop = int.Parse(args[1]), color = int.Parse(args[2]), fuzz = int.Parse(args[3]), dither = (Dither_Method) int.Parse(args[4]) };
      using (frmConfig form = new frmConfig(&config))
        form.ShowDialog();
      Console.WriteLine("fps={0} loop={1} color={2} fuzz={3} dither={4}", config.fps, config.loop, config.color, config.fuzz, config.dither);
    }
  }
}
