/*
 * Helpers for loading files embedded in an assembly as manifest resources. GetEmbeddedImage opens
 * a resource stream through GetResourceStreamByName, decodes it as PNG or GIF based on the
 * requested name's extension, and returns the first image frame. It returns null on any failure.
 */
using System.Reflection;
using System.IO;

using RevitPlugin.Forms;
using System.Windows;


using System;
using System.Linq;
using System.Data;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;

namespace RevitPlugin
{
    public class Common
    {
    public static Stream GetResourceStreamByName(System.Reflection.Assembly assembly, string embeddedfile)
    {
        var files = assembly.GetManifestResourceNames();
        // Matching is by substring, so a short name like "a.png" can also match longer resource
        // names such as "...Images.data.png".
        var matches = files.Where(x => x.Contains(embeddedfile));
        // Both zero matches and more than one match throw, so an ambiguous name is rejected rather
        // than resolved.
        if (matches.Count() != 1)
            throw new System.IO.IOException("Could not find embedded resource '" + embeddedfile + "'");

        var filename = matches.First();
        return assembly.GetManifestResourceStream(filename);
    }

    public static System.Windows.Media.ImageSource GetEmbeddedImage(System.Reflection.Assembly assembly, string embeddedfile)
    {
        try
        {
            var istream = GetResourceStreamByName(assembly, embeddedfile);
            System.Windows.Media.Imaging.BitmapDecoder bitmapDecoder;
            // The decoder is chosen from the name passed in, not from the stream's content. Any
            // extension other than .png or .gif throws, and that exception is caught below.
            if (embeddedfile.ToLower().EndsWith(".png"))
            {
                bitmapDecoder = new System.Windows.Media.Imaging.PngBitmapDecoder(istream, System.Windows.Media.Imaging.BitmapCreateOptions.PreservePixelFormat, System.Windows.Media.Imaging.BitmapCacheOption.Default);
            }
            else if (embeddedfile.ToLower().EndsWith(".gif"))
            {
                bitmapDecoder = new System.Windows.Media.Imaging.GifBitmapDecoder(istream, System.Windows.Media.Imaging.BitmapCreateOptions.PreservePixelFormat, System.Windows.Media.Imaging.BitmapCacheOption.Default);
            }
            else
                throw new System.ArgumentException("file format");

            // Only the first frame is returned, so an animated GIF yields just its opening image.
            return bitmapDecoder.Frames[0];
        }
        catch (System.Exception)
        {
            // A missing resource, an ambiguous name, an unsupported format and a decode error all
            // end here as null.
            return null;
        }
    }

    }
}
