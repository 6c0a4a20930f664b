/*
 * Builds an HTML fragment of labelled rows that describes a file object for display. The rows are
 * scan verdict, summary, file name, folder, publisher, description, version, size, modification
 * time and notes. Scan data comes from the object's ScanObject, which is created from the object's
 * path on first use and stored back on the object. Each row is added only when its value is
 * non-empty or applies. Any exception is logged and ends the build early.
 */
using Reason.rsEngine;
using Reason.rsUICtls;
using System;
using System.IO;
using System.Net;

namespace Reason.rsUI
{
	internal partial class Common
	{
		/// <summary>
		/// Returns an empty string for null input. Otherwise each row is a label in a font tag
		/// using ColorTable.HTMLFaceOnWhiteLight, then a value and a "&lt;br&gt;". Rows are
		/// appended to text in a fixed order, and a failure part-way returns the rows built so far.
		/// </summary>
		internal static string URMObjectDetails(object obj)
		{
			string text = "";
			try
			{
				if (obj == null)
				{
					return "";
				}
				// If obj is not a FileObject, this cast throws before anything is appended, so the
				// catch logs it and the method returns "".
				FileObject fileObject = (FileObject)obj;
				if (fileObject.ScanObject == null)
				{
					// The new ScanObject is stored on the file object, so later calls reuse it
					// instead of creating another.
					fileObject.ScanObject = new ScanObject(GetObjectPath(obj));
				}
				if (fileObject.ScanObject != null)
				{
					// Detection and risk rows need HasScanResult to be true. The summary below is
					// shown whenever it is non-empty, even with no scan result.
					if (HasScanResult(obj, false, false))
					{
						if (fileObject.ScanObject.DetectionName.Length > 0)
						{
							string[] array = new string[8];
							array[0] = text;
							array[1] = "<font face=\"";
							array[2] = ColorTable.HTMLFaceOnWhiteLight;
							array[3] = "\">";
							array[4] = Localize("Detection", "Detection:");
							array[5] = "</font> ";
							array[6] = fileObject.ScanObject.DetectionName;
							array[7] = "<br>";
							text = string.Concat(array);
						}
						if (fileObject.ScanObject.Risk != ScanObject.Risks.Unknown)
						{
							string[] array2 = new string[8];
							array2[0] = text;
							array2[1] = "<font face=\"";
							array2[2] = ColorTable.HTMLFaceOnWhiteLight;
							array2[3] = "\">";
							array2[4] = Localize("Risk", "Risk:");
							array2[5] = "</font> ";
							array2[6] = RiskText(fileObject.ScanObject.Risk);
							array2[7] = "<br>";
							text = string.Concat(array2);
						}
					}
					if (fileObject.ScanObject.Summary.Length > 0)
					{
						text = string.Concat(text, "Information:<br>", fileObject.ScanObject.Summary, "<br>");
					}
				}
				string[] array3 = new string[8];
				array3[0] = text;
				array3[1] = "<font face=\"";
				array3[2] = ColorTable.HTMLFaceOnWhiteLight;
				array3[3] = "\">";
				array3[4] = Localize("FileName", "File name:");
				array3[5] = "</font> ";
				array3[6] = WebUtility.HtmlEncode(fileObject.FileName);
				array3[7] = "<br>";
				text = string.Concat(array3);
				string[] array4 = new string[8];
				array4[0] = text;
				array4[1] = "<font face=\"";
				array4[2] = ColorTable.HTMLFaceOnWhiteLight;
				array4[3] = "\">";
				array4[4] = Localize("Folder", "Folder:");
				array4[5] = "</font> ";
				array4[6] = WebUtility.HtmlEncode(Path.GetDirectoryName(fileObject.FilePath));
				array4[7] = "<br>";
				text = string.Concat(array4);
				// A signer name takes priority. The file's own publisher is shown only when there
				// is no signer, so at most one publisher row appears.
				if (GetSignerName(obj).Length > 0)
				{
					string[] array5 = new string[8];
					array5[0] = text;
					array5[1] = "<font face=\"";
					array5[2] = ColorTable.HTMLFaceOnWhiteLight;
					array5[3] = "\">";
					array5[4] = Localize("Publisher", "Publisher:");
					array5[5] = "</font> ";
					array5[6] = WebUtility.HtmlEncode(GetSignerName(obj));
					array5[7] = "<br>";
					text = string.Concat(array5);
				}
				if (GetSignerName(obj).Length == 0 && fileObject.FilePublisher.Length > 0)
				{
					string[] array6 = new string[9];
					array6[0] = text;
					array6[1] = "<font face=\"";
					array6[2] = ColorTable.HTMLFaceOnWhiteLight;
					array6[3] = "\">";
					array6[4] = Localize("Publisher", "Publisher:");
					array6[5] = "</font> ";
					array6[6] = WebUtility.HtmlEncode(fileObject.FilePublisher);
					// For example, publisher "X" with WFPProtected false gives "X (Unprotected)",
					// using the localized "WFPProtection" text. When WFPProtected is true, no
					// suffix is added.
					array6[7] = (!fileObject.WFPProtected ? string.Concat(" (", Localize("WFPProtection", "Unprotected"), ")") : "");
					array6[8] = "<br>";
					text = string.Concat(array6);
				}
				if (GetFileDescription(obj).Length > 0)
				{
					string[] array7 = new string[8];
					array7[0] = text;
					array7[1] = "<font face=\"";
					array7[2] = ColorTable.HTMLFaceOnWhiteLight;
					array7[3] = "\">";
					array7[4] = Localize("Description", "Description:");
					array7[5] = "</font> ";
					array7[6] = WebUtility.HtmlEncode(GetFileDescription(obj));
					array7[7] = "<br>";
					text = string.Concat(array7);
				}
				if (GetFileVersion(obj).Length > 0)
				{
					string[] array8 = new string[8];
					array8[0] = text;
					array8[1] = "<font face=\"";
					array8[2] = ColorTable.HTMLFaceOnWhiteLight;
					array8[3] = "\">";
					array8[4] = Localize("Version", "Version:");
					array8[5] = "</font> ";
					array8[6] = WebUtility.HtmlEncode(GetFileVersion(obj));
					array8[7] = "<br>";
					text = string.Concat(array8);
				}
				if (fileObject.FileSize.Length > 0)
				{
					string[] array9 = new string[8];
					array9[0] = text;
					array9[1] = "<font face=\"";
					array9[2] = ColorTable.HTMLFaceOnWhiteLight;
					array9[3] = "\">";
					array9[4] = Localize("Size", "Size:");
					array9[5] = "</font> ";
					array9[6] = FormatFileSize(fileObject.FileSize);
					array9[7] = "<br>";
					text = string.Concat(array9);
				}
				// The modified row is added only if the path exists on disk. It uses
				// GetLastWriteTime in local time with default DateTime formatting.
				if (File.Exists(fileObject.FilePath))
				{
					string[] array10 = new string[8];
					array10[0] = text;
					array10[1] = "<font face=\"";
					array10[2] = ColorTable.HTMLFaceOnWhiteLight;
					array10[3] = "\">";
					array10[4] = Localize("Modified", "Modified:");
					array10[5] = "</font> ";
					array10[6] = File.GetLastWriteTime(fileObject.FilePath).ToString();
					array10[7] = "<br>";
					text = string.Concat(array10);
				}
				// Notes are skipped when they match the summary ignoring case, so the same text is
				// not shown twice.
				if (fileObject.ScanObject != null && fileObject.ScanObject.Notes.Length > 0 && !string.Equals(fileObject.ScanObject.Summary, fileObject.ScanObject.Notes, StringComparison.OrdinalIgnoreCase))
				{
					text = string.Concat(text, "Information Notes:<br>", fileObject.ScanObject.Notes, "<br>");
				}
			}
			catch (Exception e)
			{
				// The exception is logged, and the partial text built before it is still returned.
				FileLogger.Logger("Common", "URMObjectDetails", "NL00000", "", e);
			}
			return text;
		}
	}
}
