/*
 * Builds a formatted description of one scan detection for display, appending labeled rows to a
 * single string as it inspects the detection's risk, its handled state and the object it points
 * to. Three local helpers turn resource ids into text and wrap label/value pairs in a fixed
 * sequence of resource pieces plus a ColorTable face color. A switch on the detection's object
 * type picks the rows for files, publishers, browsers or risk objects, and a separate details
 * string for file properties is appended at the end. The file key is returned through the out
 * parameter only on the file branch where a FileObject is available.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using Reason.rsEngine;

namespace Reason.rsUI
{
	internal partial class Common
	{
		/// <summary>
		/// Returns the accumulated text, which is an empty string for a null item. Any exception is
		/// logged rather than rethrown, so the caller receives whatever rows were built before the
		/// failure, and objectKey stays empty unless the file branch set it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static string GetDetectionDetails(object detectionItem, out string objectKey)
		{
			string text = string.Empty;
			string details = string.Empty;
			objectKey = string.Empty;

			// Looks up a resource string by integer id and casts the result to string; every fixed
			// piece of markup and label below comes through this helper.
			Func<int, string> resource = id => (string)GetString(id);
			// Appends one labeled row to target in a fixed order: opening piece, face color, label
			// opener, label, separator, value and closing piece 141898. For example, row(text, L,
			// V) returns text followed by those seven pieces joined.
			Func<string, object, string, string> row = (target, label, value) => (string)JoinParts(new string[] { target, resource(141690), Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight, resource(141802), (string)label, resource(141876), value, resource(141898) });
			// Variant of row that takes the label as a resource id and drops the separate label
			// opener and separator, so the label resource runs straight into the value.
			Func<string, int, string, string> shortRow = (target, labelId, value) => (string)JoinParts(new string[] { target, resource(141690), Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight, resource(labelId), value, resource(141898) });

			try
			{
				// A null item returns an empty string before any row is built, leaving objectKey
				// empty.
				if (detectionItem == null)
					return string.Empty;

				if (TextLength(GetDetectionText(detectionItem)) > 0)
					text = row(text, CombineText(resource(141812), resource(141850)), (string)GetDetectionText(detectionItem));

				// A detectionItem of another type makes this cast throw InvalidCastException,
				// which the catch below logs, so only the detection-text row would be returned.
				ScanManager.ScanDetectionObject detection = (ScanManager.ScanDetectionObject)detectionItem;

				// Detections whose risk is still Unprocessed get no risk row.
				if (detection.Risk != ScanObject.Risks.Unprocessed)
					text = row(text, CombineText(resource(141914), resource(141464)), (string)RiskText(detection.Risk));

				// The handled state is read once here and used after the switch to decide the
				// closing row.
				bool handled = IsHandled(detectionItem, false);

				switch (detection.ObjectType)
				{
					case ScanManager.ScanDetectionObject.ObjectTypes.DetectionFile:
						FileObject file = (FileObject)GetDetectionObject(detectionItem);
						// When no FileObject is available, only the stored detection path is
						// shown, and the quarantine is queried for a matching item.
						if (file == null)
						{
							text = row(text, CombineText(resource(142228), resource(131834)), (string)GetDisplayPath(detection.DetectionObjectPath));

							string quarantinePath = string.Empty;
							Reason.rsEngine.Quarantine.QuarantineItem item = null;
							// isQuarantined fills quarantinePath by reference; if it stays empty,
							// no lookup is made and item remains null.
							Reason.rsEngine.Quarantine.isQuarantined(detection.DetectionObjectPath, ref quarantinePath, false);
							if (TextLength(quarantinePath) > 0)
								item = (Reason.rsEngine.Quarantine.QuarantineItem)FindQuarantineItem(quarantinePath, true);

							// Without a quarantine item a fixed message is added; with one, the
							// item's formatted date replaces the placeholder 144316 in the
							// message.
							if (item == null)
							{
								text = (string)ConcatParts(text, resource(144036), CombineText(resource(144466), resource(144506)), resource(144336));
							}
							else
							{
								text = (string)ConcatParts(text, resource(144036), ReplaceText(CombineText(resource(144148), resource(144238)), resource(144316), FormatDate(item.Date)), resource(144336));
								if (TextLength(item.FileSHA1) > 0)
								{
									ScanObject scan = new ScanObject((string)GetObjectKey(file));
									// The summary is added only when it differs from the notes
									// ignoring case, so identical text is not shown twice.
									if (TextLength(scan.Summary) > 0 && !TextEquals(scan.Summary, scan.Notes, StringComparison.OrdinalIgnoreCase))
										text = (string)ConcatParts(text, resource(144360), scan.Summary, resource(141898));
									if (TextLength(scan.Notes) > 0)
										text = (string)ConcatParts(text, resource(144360), scan.Notes, resource(141898));
								}
							}
						}
						else
						{
							// Creates the ScanObject from the file's key and stores it on the
							// file, so the checks below and later readers reuse the same instance.
							if (file.ScanObject == null)
								file.ScanObject = new ScanObject((string)GetObjectKey(file));

							if (file.ScanObject != null && TextLength(file.ScanObject.Summary) > 0)
								text = (string)ConcatParts(text, resource(141944), file.ScanObject.Summary, resource(141898));

							text = row(text, CombineText(resource(142016), resource(142100)), file.FileName);

							if (TextLength(GetFileCompany(file)) > 0)
								text = row(text, CombineText(resource(142122), resource(142206)), (string)GetFileCompany(file));

							text = row(text, CombineText(resource(142228), resource(131834)), (string)GetDisplayPath(detection.DetectionObjectPath));

							// Notes are shown only when they differ from the summary ignoring
							// case.
							if (file.ScanObject != null && TextLength(file.ScanObject.Notes) > 0 && !TextEquals(file.ScanObject.Summary, file.ScanObject.Notes, StringComparison.OrdinalIgnoreCase))
								text = (string)ConcatParts(text, resource(142312), file.ScanObject.Notes, resource(141898));

							// Only the first matching branch adds text: Infected equal to 1 takes
							// precedence over any determination, and Suspicious and Malicious
							// share one message. The last two branches require the same directory
							// and the same two possible names, and differ only in the name prefix
							// they test.
							if (file.ScanObject.Infected == 1)
							{
								text = (string)AppendText(text, resource(142378));
							}
							else if (file.ScanObject.ScanDetermination == ScanObject.ScanDeterminations.Suspicious || file.ScanObject.ScanDetermination == ScanObject.ScanDeterminations.Malicious)
							{
								text = (string)ConcatParts(text, resource(142312), CombineText(resource(142520), resource(142606)), resource(142684));
							}
							else if (file.ScanObject.ScanDetermination == ScanObject.ScanDeterminations.Undetermined)
							{
								text = (string)ConcatParts(text, resource(142312), CombineText(resource(142702), resource(142786)), resource(142684));
							}
							else if (PathMatches(GetDirectory(file.FilePath), resource(142910)) && NameStartsWith(file.FileName, resource(142956), StringComparison.OrdinalIgnoreCase) && (NameEquals(file.FileName, resource(142994)) || NameEquals(file.FileName, resource(143024))))
							{
								text = (string)AppendText(text, resource(143070));
							}
							else if (PathMatches(GetDirectory(file.FilePath), resource(142910)) && NameStartsWith(file.FileName, resource(130712), StringComparison.OrdinalIgnoreCase) && (NameEquals(file.FileName, resource(142994)) || NameEquals(file.FileName, resource(143024))))
							{
								text = (string)AppendText(text, resource(143414));
							}

							// The details block is built only when the file exists on disk or at
							// least one of company, publisher or product is present; each row
							// inside still has its own check.
							if (FileExists(file.FilePath) || TextLength(GetFileCompany(file)) > 0 || TextLength(file.FilePublisher) > 0 || TextLength(GetFileProduct(file)) > 0)
							{
								if (TextLength(GetFileCompany(file)) > 0)
									details = row(details, CombineText(resource(143738), resource(143774)), (string)GetFileCompany(file));
								if (TextLength(GetFileProduct(file)) > 0)
									details = row(details, CombineText(resource(143796), resource(143836)), (string)GetFileProduct(file));
								if (TextLength(GetFileVersion(file)) > 0)
									details = row(details, CombineText(resource(143864), resource(143904)), (string)GetFileVersion(file));
								if (TextLength(file.FileSize) > 0)
									details = row(details, CombineText(resource(143930), resource(143964)), (string)FormatFileSize(file.FileSize));
								if (FileExists(file.FilePath))
									details = row(details, CombineText(resource(143986), resource(144018)), GetFileDate(file.FilePath).ToString());
							}

							// The only assignment of objectKey to a real key; every other path
							// leaves it empty.
							objectKey = (string)GetObjectKey(file);
						}
						break;

					case ScanManager.ScanDetectionObject.ObjectTypes.PublisherObject:
						// The detection path replaces placeholder 145002 in the message.
						text = (string)ConcatParts(text, resource(144562), ReplaceText(CombineText(resource(144674), resource(144764)), resource(145002), detection.DetectionObjectPath), resource(141898));

						// The as cast yields null for any other object type, so certificate rows
						// are skipped rather than throwing.
						X509Certificate2 certificate = GetDetectionObject(detectionItem) as X509Certificate2;
						if (certificate != null)
						{
							// The subject is added twice: first passed through
							// FormatCertificateName, then as the raw string.
							if (TextLength(GetCertificateSubject(certificate)) > 0)
								text = shortRow(text, 145022, (string)FormatCertificateName(GetCertificateSubject(certificate)));
							if (TextLength(GetCertificateSubject(certificate)) > 0)
								text = shortRow(text, 145068, (string)GetCertificateSubject(certificate));
							if (TextLength(GetCertificateIssuer(certificate)) > 0)
								text = shortRow(text, 145124, (string)GetCertificateIssuer(certificate));
							if (TextLength(GetCertificateSerial(certificate)) > 0)
								text = shortRow(text, 145170, (string)GetCertificateSerial(certificate));
						}
						break;

					case ScanManager.ScanDetectionObject.ObjectTypes.DetectionBrowser:
						ScanManager.ScanDetectionObject.DetectionBrowserObject browser = (ScanManager.ScanDetectionObject.DetectionBrowserObject)GetDetectionObject(detectionItem);
						// Without a browser object, a fallback message is built with the detection
						// text replacing placeholder 145002; the risk branch uses the same
						// fallback.
						if (browser == null)
						{
							text = (string)ConcatParts(text, resource(146652), ReplaceText(CombineText(resource(146722), resource(146804)), resource(145002), GetDetectionText(detectionItem)), resource(141898));
						}
						else
						{
							text = (string)ConcatParts(text, resource(145212), CombineText(resource(145362), resource(145452)), resource(141898));
							text = (string)ConcatParts(text, resource(144562), ReplaceText(CombineText(resource(145536), resource(145632)), resource(145002), GetDirectory(GetBrowserPath(browser))), resource(141898));

							// DisplayName is checked against two resource strings in order; only
							// the first match adds a row.
							if (TextContains(browser.DisplayName, resource(145874)))
								text = (string)ConcatParts(text, resource(144562), ReplaceText(CombineText(resource(145924), resource(146026)), resource(145002), resource(146378)), resource(141898));
							else if (TextContains(browser.DisplayName, resource(146392)))
								text = (string)ConcatParts(text, resource(144562), ReplaceText(CombineText(resource(145924), resource(146026)), resource(145002), resource(146438)), resource(141898));

							// These browser fields need more than two characters, so values of
							// length one or two are skipped.
							if (TextLength(GetBrowserHomePage(browser)) > 2)
								text = row(text, CombineText(resource(146450), resource(146542)), (string)GetBrowserHomePage(browser));
							if (TextLength(browser.URL) > 2)
								text = shortRow(text, 146578, browser.URL);
							if (TextLength(GetBrowserSearchPage(browser)) > 2)
								text = shortRow(text, 146612, (string)GetBrowserSearchPage(browser));
						}
						break;

					case ScanManager.ScanDetectionObject.ObjectTypes.DetectionRisk:
						ObjectScanManager.RiskObject risk = (ObjectScanManager.RiskObject)GetDetectionObject(detectionItem);
						if (risk == null)
						{
							text = (string)ConcatParts(text, resource(146652), ReplaceText(CombineText(resource(146722), resource(146804)), resource(145002), GetDetectionText(detectionItem)), resource(141898));
						}
						else
						{
							// The display name row appears only when it differs from the detection
							// name ignoring case.
							if (TextLength(risk.DisplayName) > 0 && !TextEquals(risk.DisplayName, risk.DetectionName, StringComparison.OrdinalIgnoreCase))
								text = (string)JoinParts(new string[] { text, resource(146858), Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight, resource(141802), (string)CombineText(resource(146914), resource(137716)), resource(146934), risk.DisplayName, resource(141898) });
							if (TextLength(risk.Description) > 0)
								text = (string)ConcatParts(text, resource(144360), risk.Description, resource(141898));
						}
						break;
				}

				// Unhandled detections get a closing row; Infected and Suspect risks share one
				// value, and every other risk, Unprocessed included, gets the other.
				if (!handled)
				{
					if (detection.Risk == ScanObject.Risks.Infected || detection.Risk == ScanObject.Risks.Suspect)
						text = (string)JoinParts(new string[] { text, resource(146954), Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight, resource(141802), (string)CombineText(resource(147138), resource(147238)), resource(141876), (string)CombineText(resource(147270), resource(147376)), resource(141898) });
					else
						text = (string)JoinParts(new string[] { text, resource(147426), Reason.rsUICtls.ColorTable.HTMLFaceOnWhiteLight, resource(141802), (string)CombineText(resource(147138), resource(147238)), resource(141876), (string)CombineText(resource(147572), resource(147656)), resource(141898) });
				}

				// File details are appended last and only when longer than ten characters; the
				// empty string from non-file branches never qualifies.
				if (TextLength(details) > 10)
					text = (string)ConcatParts(text, resource(144360), details, resource(141898));
			}
			catch (Exception ex)
			{
				// Logs the exception with four resource strings and does not rethrow, so execution
				// falls through to return the partial text.
				LogError(GetString(86), GetString(141536), GetString(147704), GetString(116), ex);
			}

			return text;
		}
	}
}
