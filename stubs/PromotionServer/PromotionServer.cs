// Stand-in for the promotion web servers (gifts.example, www.gamepromo.example, www.studio.example): serves the files of stubs/PromotionServer/files.
using System;
using System.IO;

public class PromotionServer
{
    readonly string root;

    // root: the folder served; by default PromotionServer/ in the output folder, where files/ is copied.
    public PromotionServer(string root = null)
    {
        this.root = Path.GetFullPath(root ?? Path.Combine(AppContext.BaseDirectory, "PromotionServer"));
    }

    // The file at the address's path, e.g. http://gifts.example/gamegiftpng.xml; a missing file throws (the game sees an error).
    public byte[] Handle(string url, byte[] post)
    {
        string path = Path.GetFullPath(Path.Combine(root, Uri.UnescapeDataString(new Uri(url).AbsolutePath).TrimStart('/')));
        if (!path.StartsWith(root + Path.DirectorySeparatorChar)) throw new FileNotFoundException(url);
        return File.ReadAllBytes(path);
    }
}
