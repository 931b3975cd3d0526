/*
 * Turns scan settings and a scan flow into a scanner job instruction. The scan settings are mapped
 * from strings to SDK enum values first, then the document format, then the WebDAV destination.
 * That order matters because ParseFormat reads the color already stored on _instruction. One
 * JobInstructionParams object is held in a field and filled in by several helpers, and the WebDAV
 * helper also sets the display-for-sending flags on it. Calling ConstructJobInstruction again
 * writes over that same object and wraps it again.
 */
using Canon.MEAPWebSDK.SampleApplication.ScanToWebDAV;
using ZenmeBex.Contracts.Entities;
using System;

namespace ZenmeBex.Web.Canon
{
  public class ScanJobInstructions
  {
    private JobInstructionParams _instruction;
    private Helpers.ScanSettings _settings;
    private ScanFlow _flow;

    public ScanJobInstructions(Helpers.ScanSettings settings, ScanFlow flow)
    {
      _instruction = new JobInstructionParams();
      _settings = settings;
      _flow = flow;
    }

    /// <summary>
    /// Scan settings must be built before ParseFormat runs, because ParseFormat reads
    /// _instruction.color to decide between TIFF and PDF.
    /// </summary>
    public JobInstruction ConstructJobInstruction()
    {
      ConstructJobInstructionScanSettings();
      _instruction.documentFormatSpecified = true;
      _instruction.documentFormat = ParseFormat(_flow.Output.Format);
      _instruction.webdavSettings = ConstructJobInstructionWebDAVSettings();
      _instruction.httpLogSettings = ConstructJobInstructionSystemSettings();
      _instruction.jobName = "xyz";
      return new JobInstruction() { jobInstructionParams = _instruction };
    }

    /// <summary>
    /// TIFF is kept only for Mono scans; colour or grayscale TIFF requests, and any unlisted
    /// format, become PDF. For example, Format.TIFF with Colority "one" gives Mono and TIFF, while
    /// Colority "bw" gives GrayScale and PDF.
    /// </summary>
    private DocumentFormat ParseFormat(ZenmeBex.Contracts.Entities.Format format)
    {
      switch (format)
      {
        case ZenmeBex.Contracts.Entities.Format.JPEG:
          return DocumentFormat.JPEG;
        case ZenmeBex.Contracts.Entities.Format.PDF:
          return DocumentFormat.PDF;
        case ZenmeBex.Contracts.Entities.Format.TIFF:
          return (_instruction.color == Color.Mono) ? DocumentFormat.TIFF : DocumentFormat.PDF;
      }
      return DocumentFormat.PDF;
    }

    private void ConstructJobInstructionScanSettings()
    {
      _instruction.resolutionSpecified = true;
      _instruction.resolution = ParseResolution(_settings.Resolution);
      _instruction.colorSpecified = true;
      _instruction.color = ParseColor(_settings.Colority);
      _instruction.continuousScanSpecified = true;
      // Continuous scan is on only for the exact, case-sensitive string "true"; "True", null or
      // anything else gives NotExist.
      _instruction.continuousScan = (_settings.Separate == "true") ? ContinuousScan.Exist : ContinuousScan.NotExist;
      _instruction.sidesSpecified = true;
      _instruction.sides = ParseSides(_settings.Sides);
      _instruction.scanSizeSpecified = true;
      _instruction.scanSize = ParseScanSize(_settings.MediaSize);
    }

    /// <summary>
    /// Only the rotated sizes A4R, A5R and A6R give Landscape; every other value, including null,
    /// gives Portrait.
    /// </summary>
    private ContentOrientation ParseOrientation(string mediaSize)
    {
      switch (mediaSize)
      {
        case "A4R":
        case "A5R":
        case "A6R":
          return ContentOrientation.Landscape;
        default: return ContentOrientation.Portrait;
      }
    }

    /// <summary>
    /// Matching is exact and case-sensitive, so "a4", null, or a size not listed here such as "A6R"
    /// falls through to Auto.
    /// </summary>
    private ScanSize ParseScanSize(string mediaSize)
    {
      switch (mediaSize)
      {
        case "A3": return ScanSize.ISO_A3;
        case "A4": return ScanSize.ISO_A4;
        case "A4R": return ScanSize.ISO_A4R;
        case "A5": return ScanSize.ISO_A5;
        case "A5R": return ScanSize.ISO_A5R;
        case "B4": return ScanSize.JIS_B4;
        case "B5": return ScanSize.JIS_B5;
        case "B5R": return ScanSize.JIS_B5R;
        case "Legal": return ScanSize.NA_Legal;
        case "Letter": return ScanSize.NA_Letter;
      }
      return ScanSize.Auto;
    }

    /// <summary>
    /// Only the exact string "duplex" gives two-sided scanning; everything else, including null, is
    /// one-sided.
    /// </summary>
    private Sides ParseSides(string sides)
    {
      switch (sides)
      {
        case "duplex": return Sides.TwoSidedLeftRight;
        default: return Sides.OneSided;
      }
    }

    /// <summary>
    /// "bw" means grayscale and "one" means mono; any other value, including null, is full colour.
    /// </summary>
    private Color ParseColor(string input)
    {
      switch (input)
      {
        case "bw": return Color.GrayScale;
        case "one": return Color.Mono;
        default: return Color.FullColor;
      }
    }

    /// <summary>
    /// Numeric input is rounded up to the next supported step, and non-numeric or null input keeps
    /// 200. For example, "250" gives 300, "500" gives 600, and "0" or a negative number gives 100.
    /// </summary>
    private Resolution ParseResolution(string input)
    {
      Resolution res = Resolution.Item200x200;
      int number = 200;
      if (Int32.TryParse(input, out number))
      {
        if (number <= 100)
        {
          res = Resolution.Item100x100;
        }
        else if (number <= 200)
        {
          res = Resolution.Item200x200;
        }
        else if (number <= 300)
        {
          res = Resolution.Item300x300;
        }
        else if (number <= 400)
        {
          res = Resolution.Item400x400;
        }
        else
        {
          res = Resolution.Item600x600;
        }
      }
      return res;
    }

    private WebDAVSettings ConstructJobInstructionWebDAVSettings()
    {
      WebDAVSettings wevDAVSet = new WebDAVSettings();
      Helpers.Binding bind = Helpers.IISHelper.GetSslBinding(null);

      // The host is the server of the binding from GetSslBinding, written with the http scheme and
      // the fixed port 14269.
      wevDAVSet.host = String.Format("http://{0}:{1}", bind.Server, 14269);
      wevDAVSet.userName = null;
      wevDAVSet.password = null;
      // A null SeparateCode becomes an empty segment. For example, user 5, device 2, flow 7,
      // parameter file "p" and no separate code give "canon_5_2_7_p__0".
      wevDAVSet.fileName = String.Format("canon_{0}_{1}_{2}_{3}_{4}_0",
        new object[] { 
          _settings.UserId, _settings.DeviceId, 
          _settings.FlowId, _settings.ParameterFile, 
          _settings.SeparateCode ?? string.Empty
        });
      // This sets flags on the shared instruction, not on the WebDAV settings it returns.
      _instruction.displayForSendingSpecified = true;
      _instruction.displayForSending = true;
      return wevDAVSet;
    }

    private HttpLogSettings ConstructJobInstructionSystemSettings()
    {
      return null;
    }
  }
}
