/*
 * Reviews a machine's network configuration for a diagnostic report and returns how many entries
 * it added. It looks at three sources in a fixed order: the system proxy and its script file, the
 * lines of the hosts file, and two string values read from a set of registry keys under the
 * local-machine hive. Each source has its own try block, so a failure in one is logged and the
 * next source is still checked. Every finding goes through AddRawDiagnosticInfo, which receives
 * the shared report and results by reference.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
namespace Reason.rsEngine
{
	internal partial class DiagnosticScan
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static int ScanNetworkSettings(bool deepScan, ref StringBuilder report, ref Dictionary<string, DiagnosticScan.ScanResult> results)
		{
			string[] hostLines;
			bool trusted;
			string firstValue = null;
			string secondValue = null;
			// Running total returned to the caller. The proxy script adds at most one, each hosts
			// line can add one, and each registry key can add up to two.
			int found = 0;
			try
			{
				WebProxy webProxy;
				string scriptPath;
				string status;
				FileObject fileObject;
				try
				{
					if (ProxyScanEnabled())
					{
						webProxy = GetSystemProxy();
						if (webProxy != null)
						{
							// A header line is written as soon as a proxy exists, but it is not
							// counted in found.
							AddRawDiagnosticInfo(StringCipher.Get(139878), new DiagnosticScan.ScanResult("", DiagnosticScan.ScanResult.PathTypes.ProxyInternetSettings), ref report, ref results);
							AddRawDiagnosticInfo(string.Concat(new string[]
							{
								StringCipher.Get(139972),
								webProxy.Address.Host,
								StringCipher.Get(107972),
								webProxy.Address.Port.ToString(),
								webProxy.BypassProxyOnLocal ? StringCipher.Get(140036) : ""
							}), new DiagnosticScan.ScanResult("", DiagnosticScan.ScanResult.PathTypes.ProxyInternetSettings), ref report, ref results);
							// If this returns null, the Length check throws and the proxy catch
							// block handles it. The remaining sources are still scanned.
							scriptPath = GetProxyScriptPath(webProxy);
							if (scriptPath.Length > 0)
							{
								status = "";
								fileObject = new FileObject(scriptPath);
								fileObject.ScanObject = new ScanObject(fileObject.FileName);
								if (GenericFileScan(fileObject, true))
								{
									// When the generic scan succeeds, the status wraps the
									// detection name if there is one. Otherwise it uses the same
									// label as the file-exists branch below.
									status = ((fileObject.ScanObject.DetectionName.Length > 0) ? (StringCipher.Get(127818) + fileObject.ScanObject.DetectionName + StringCipher.Get(127830)) : StringCipher.Get(127782));
								}
								else if (FileExists(scriptPath, false))
								{
									status = StringCipher.Get(127782);
								}
								// The wrapped name here comes from fileObject.DetectionName, not
								// from the ScanObject name used in status.
								AddRawDiagnosticInfo(string.Concat(
									StringCipher.Get(140088),
									(fileObject.DetectionName.Length > 0) ? (StringCipher.Get(127862) + fileObject.DetectionName + StringCipher.Get(12762)) : "",
									fileObject.FilePath,
									status), new DiagnosticScan.ScanResult(fileObject.FilePath, DiagnosticScan.ScanResult.PathTypes.FilePath), ref report, ref results);
								// The script is counted once whether it was detected, merely
								// exists or is missing.
								found++;
							}
						}
					}
				}
				catch (Exception ex)
				{
					Reason.Debug.DiagnosticOutput(StringCipher.Get(574), StringCipher.Get(127620), StringCipher.Get(140138), StringCipher.Get(140166), ex);
				}
				string hostsPath;
				try
				{
					hostsPath = GetHostsFilePath();
					if (File.Exists(hostsPath))
					{
						string[] trustedHosts = new string[]
						{
							StringCipher.Get(140212),
							StringCipher.Get(140272),
							StringCipher.Get(140354),
							StringCipher.Get(140396),
							StringCipher.Get(140434),
							StringCipher.Get(140482),
							StringCipher.Get(140520),
							StringCipher.Get(140566),
							StringCipher.Get(140628),
							StringCipher.Get(140682),
							StringCipher.Get(140744),
							StringCipher.Get(140776),
							StringCipher.Get(140808),
							StringCipher.Get(140852),
							StringCipher.Get(140894),
							StringCipher.Get(140934),
							StringCipher.Get(140976),
							StringCipher.Get(141028),
							StringCipher.Get(141078),
							StringCipher.Get(141124),
							StringCipher.Get(141160),
							StringCipher.Get(141194),
							StringCipher.Get(141234),
							StringCipher.Get(141274),
							StringCipher.Get(141320),
							StringCipher.Get(141358),
							StringCipher.Get(141392),
							StringCipher.Get(141426),
							StringCipher.Get(141462),
							StringCipher.Get(141504),
							StringCipher.Get(141534),
							StringCipher.Get(141564),
							StringCipher.Get(141594),
							StringCipher.Get(141652),
							StringCipher.Get(141692)
						};
						hostLines = File.ReadAllLines(hostsPath);
						for (int lineIndex = 0; lineIndex < hostLines.Length; lineIndex++)
						{
							// The prefix and marker checks use the trimmed line. The trusted check
							// and the report use the untrimmed line.
							string trimmed = hostLines[lineIndex].Trim();
							if (trimmed.StartsWith(StringCipher.Get(117826)))
							{
								continue;
							}
							if (!trimmed.Contains(StringCipher.Get(8182)))
							{
								continue;
							}
							// Trimmed lines of five characters or fewer are skipped even if they
							// contain the marker.
							if (trimmed.Length <= 5)
							{
								continue;
							}
							trusted = false;
							// The line is lowercased before substring matching, so a trusted entry
							// matches only through its lowercase form. Any match anywhere in the
							// line suppresses it; the loop keeps going after a match without
							// changing the result.
							string lowered = hostLines[lineIndex].ToLower();
							foreach (string trustedHost in trustedHosts)
							{
								if (lowered.Contains(trustedHost))
								{
									trusted = true;
								}
							}
							if (trusted)
							{
								continue;
							}
							AddRawDiagnosticInfo(StringCipher.Get(141730) + hostLines[lineIndex], new DiagnosticScan.ScanResult(hostLines[lineIndex], DiagnosticScan.ScanResult.PathTypes.Host), ref report, ref results);
							// For example, a hosts file with three qualifying lines where one
							// contains a trusted entry adds two to found.
							found++;
						}
					}
				}
				catch (Exception ex2)
				{
					Reason.Debug.DiagnosticOutput(StringCipher.Get(574), StringCipher.Get(127620), StringCipher.Get(140138), StringCipher.Get(141758), ex2);
				}
				try
				{
					// The list starts with one fixed key. One more path is added for each subkey
					// found below, so three subkeys give four keys and up to eight findings.
					List<string> list = new List<string>
					{
						StringCipher.Get(141772)
					};
					string[] subKeyNames = GetSubKeyNames(Registry.LocalMachine, StringCipher.Get(141876));
					foreach (string subKeyName in subKeyNames)
					{
						list.Add(StringCipher.Get(142002) + subKeyName);
					}
					foreach (string keyPath in list)
					{
						// The cast throws if the value is not a string. A null result throws at
						// Length. Either way the catch ends the loop for all remaining keys.
						firstValue = (string)GetRegistryValue(Registry.LocalMachine, keyPath, StringCipher.Get(142130));
						if (firstValue.Length > 0 && !IsTrustedEntry(firstValue))
						{
							// For display, the fixed key prefix is replaced with a shorter label.
							// The recorded path is the hive name, a separator, the key path and a
							// suffix for this value.
							AddRawDiagnosticInfo(string.Concat(StringCipher.Get(142154), keyPath.Replace(StringCipher.Get(141772), StringCipher.Get(142182)), StringCipher.Get(142196), firstValue), new DiagnosticScan.ScanResult(string.Concat(Registry.LocalMachine.Name, StringCipher.Get(6524), keyPath, StringCipher.Get(142206)), DiagnosticScan.ScanResult.PathTypes.RegistryValue), ref report, ref results);
							found++;
						}
						secondValue = (string)GetRegistryValue(Registry.LocalMachine, keyPath, StringCipher.Get(142232));
						// An empty second value is skipped, and an entry accepted by
						// IsTrustedEntry is not reported.
						if (secondValue.Length <= 0)
						{
							continue;
						}
						if (IsTrustedEntry(secondValue))
						{
							continue;
						}
						AddRawDiagnosticInfo(string.Concat(StringCipher.Get(142264), keyPath.Replace(StringCipher.Get(141772), StringCipher.Get(142182)), StringCipher.Get(142196), secondValue), new DiagnosticScan.ScanResult(string.Concat(Registry.LocalMachine.Name, StringCipher.Get(6524), keyPath, StringCipher.Get(142300)), DiagnosticScan.ScanResult.PathTypes.RegistryValue), ref report, ref results);
						found++;
					}
				}
				catch (Exception ex3)
				{
					Reason.Debug.DiagnosticOutput(StringCipher.Get(574), StringCipher.Get(127620), StringCipher.Get(140138), StringCipher.Get(142334), ex3);
				}
			}
			catch (Exception ex4)
			{
				Reason.Debug.DiagnosticOutput(StringCipher.Get(574), StringCipher.Get(127620), StringCipher.Get(140138), StringCipher.Get(1138), ex4);
			}
			// Findings recorded before an exception stay counted, because found is only ever
			// incremented.
			return found;
		}
	}
}
