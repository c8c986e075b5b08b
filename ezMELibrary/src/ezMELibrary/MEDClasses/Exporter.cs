/*
 * Exports a rendered frame as a still image file and picks the format from the file name's
 * extension. SaveFrameAs renders the frame and takes its bitmap, either as is or zoomed. It then
 * maps the extension through GetFileType and passes image types to SaveAsImage. SaveAsImage uses a
 * chosen encoder with settings for JPEG and TIFF, and the plain save for the other formats.
 * Results come back as strings instead of exceptions: "OK" on success, the exception message on
 * failure, and an empty string for types that write nothing.
 */
using System;
using System.IO;
using System.Text;
using System.Media;
using System.Xml.Schema;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using ArtCharComponent;


namespace ezMELibrary.MEDClasses {
  class Exporter {

    public enum FileType:int {
      ftUnsupported = 0,
      ftJPG = 1,
      ftBMP = 2,
      ftPNG = 3, 
      ftGIF = 4,
      ftTIFF = 5,
      ftAVI = 6,
      ftMPG = 7,
      ftTemplate = 8,
      ftMED = 9
    }

    public Exporter() { }

    /// <summary>
    /// Only the lowercased extension is checked, so "Photo.JPG" gives ".jpg" and maps to ftJPG,
    /// while ".jpeg", ".tiff" or any unlisted extension falls through to ftUnsupported.
    /// </summary>
    public FileType GetFileType(string FileName)  {
      FileType fType = FileType.ftUnsupported;
      FileName = Path.GetExtension(FileName).ToLower();
      switch(FileName) {
        case ".avi" : fType = FileType.ftAVI; break;
        case ".mpg" : fType = FileType.ftMPG; break;
        case ".mpeg" : fType = FileType.ftMPG; break;
        case ".bmp" : fType = FileType.ftBMP; break;
        case ".png" : fType = FileType.ftPNG; break;
        case ".jpg" : fType = FileType.ftJPG; break;
        case ".gif" : fType = FileType.ftGIF; break;
        case ".med" : fType = FileType.ftMED; break;
        case ".met" : fType = FileType.ftTemplate; break;
        case ".tif" : fType = FileType.ftTIFF; break;
      }
      return fType;
    }

    /// <summary>
    /// Searches the installed encoders for an exact MIME type match and returns null when none
    /// matches.
    /// </summary>
    private ImageCodecInfo GetEncoderInfo(String mimeType)    {
      int j;
      ImageCodecInfo[] encoders;
      encoders = ImageCodecInfo.GetImageEncoders();
      for(j = 0; j < encoders.Length; ++j)    {
        if(encoders[j].MimeType == mimeType)
          return encoders[j];    
      }    
      return null;  
    }

    private string SaveAsImage(Bitmap bmp, string FileName, ImageFormat fmt ) {
      string Result = "OK";
      System.Drawing.Image img = bmp;
      try {
        if(fmt == ImageFormat.Jpeg) {
          ImageCodecInfo myImageCodecInfo;
          EncoderParameters myEncoderParameters;
          // For JPEG export, insist on the best quality (number between
          // zero (0) and 100 (best)
          myImageCodecInfo = GetEncoderInfo("image/jpeg");
          myEncoderParameters = new EncoderParameters(1);
          myEncoderParameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 100L);
          img.Save(FileName, myImageCodecInfo, myEncoderParameters);
        }
        else if(fmt == ImageFormat.Tiff) {
          ImageCodecInfo myImageCodecInfo;
          EncoderParameters myEncoderParameters;
          myImageCodecInfo = GetEncoderInfo("image/tiff");
          myEncoderParameters = new EncoderParameters(1);
          // 2L  = CompressionLZW
          // 3L = CompressionCCITT3 
          // 4L = CompressionCCITT4
          myEncoderParameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Compression, 2L);
          img.Save(FileName, myImageCodecInfo, myEncoderParameters);
        }
        else
          img.Save(FileName, fmt);
      }
      catch(Exception x) {
        Result = x.Message;
      }
      return Result;
    }

    public string SaveFrameAs(FrameObject frame, string FileName, int zoom, bool pixelated, PixelConfig pixelConfig) {
      string Result = "";
      // The frame is rendered before its DisplayBitmap is read, so the exported pixels come from
      // this render.
      frame.RenderStaticFrame(true);
      Bitmap bmp;
      // A zoom of 1 uses the display bitmap unscaled, while any other value goes to ZoomedBitmap
      // along with the pixelation settings.
      if(zoom == 1) {
        bmp = frame.DisplayBitmap.GetBitmap();
      }
      else {
        bmp = frame.DisplayBitmap.ZoomedBitmap(zoom, pixelated, pixelConfig);
      }
      switch(this.GetFileType(FileName)) {
        // Video, MED, template and unsupported types write no file and leave Result as the empty
        // string, which differs from both "OK" and an error message.
        case Exporter.FileType.ftAVI : break;
        case Exporter.FileType.ftMPG : break;
        case Exporter.FileType.ftBMP : Result = SaveAsImage(bmp, FileName, ImageFormat.Bmp); break;
        case Exporter.FileType.ftPNG : Result = SaveAsImage(bmp, FileName, ImageFormat.Png); break; 
        case Exporter.FileType.ftJPG : Result = SaveAsImage(bmp, FileName, ImageFormat.Jpeg); break;
        case Exporter.FileType.ftGIF : Result = SaveAsImage(bmp, FileName, ImageFormat.Gif); break;
        case Exporter.FileType.ftTIFF : Result = SaveAsImage(bmp, FileName, ImageFormat.Tiff); break;
        case Exporter.FileType.ftMED : break;
        case Exporter.FileType.ftTemplate : break;
      }
      return (Result);
    }
  }
}
