/*
 * Builds lists of files a cleanup feature can remove. Analyze maps a requested group to one
 * analyzer. Each analyzer here creates an AnalysisResult, sets its group, path kind and localized
 * description, then scans folders or single files and passes each match to AddPath. Most roots,
 * patterns, suffixes and log texts come from Protection.StringTable by index. Filtering is by name
 * suffix, exact path, age or size, depending on the analyzer. Failures are logged through
 * LogManager.logError and swallowed: an analyzer still returns its partly filled result, while
 * Analyze returns null.
 */
namespace Reason.rsUI.Cleaner {
	internal partial class Cleaner {
		/// <summary>
		/// Tests group a against each enum value in turn and returns the matching analyzer's
		/// result, passing c through unchanged. Each tracking-cookie group first runs the cookie
		/// analyzer for the same browser, then hands that result plus c to the tracking analyzer,
		/// so the cookie scan always runs first. A group with no branch falls out of the chain and
		/// yields null, as does any exception reaching this level, so callers must null-check.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static Cleaner.AnalysisResult Analyze(Cleaner.AnalysisResult.Groups a, System.Collections.Generic.List<string> c) {
			try {
				if (a == Cleaner.AnalysisResult.Groups.System__Temporary_Files) {
					return AnalyzeTemporaryFiles(c);
				}
				if (a == Cleaner.AnalysisResult.Groups.System__Windows_Log_Files) {
					return AnalyzeWindowsLogFiles(c);
				}
				if (a == Cleaner.AnalysisResult.Groups.System__Dump_Files) {
					return AnalyzeDumpFiles(c);
				}
				if (a == Cleaner.AnalysisResult.Groups.System__Recycle_Bin) {
					return AnalyzeRecycleBin(c);
				}
				if (a == Cleaner.AnalysisResult.Groups.System__Windows_Error_Reports) {
					return AnalyzeWindowsErrorReports(c);
				}
				if (a == Cleaner.AnalysisResult.Groups.System__Defender_Log_Files) {
					return AnalyzeDefenderLogFiles(c);
				}
				if (a == Cleaner.AnalysisResult.Groups.System__Windows_Cache) {
					return AnalyzeWindowsCache(c);
				}
				if (a == Cleaner.AnalysisResult.Groups.System__Program_History) {
					return AnalyzeProgramHistory(c);
				}
				if (a == Cleaner.AnalysisResult.Groups.Windows_Explorer__Run_History) {
					return AnalyzeRunHistory(c);
				}
				if (a == Cleaner.AnalysisResult.Groups.Windows_Explorer__Paths_History) {
					return AnalyzePathsHistory(c);
				}
				if (a == Cleaner.AnalysisResult.Groups.Windows_Explorer__Document_History) {
					return AnalyzeDocumentHistory(c);
				}
				if (a == Cleaner.AnalysisResult.Groups.Windows_Explorer__Thunbnail_Cache) {
					return AnalyzeThumbnailCache(c);
				}
				if (a == Cleaner.AnalysisResult.Groups.Windows_Explorer__Images_Cache) {
					return AnalyzeImagesCache(c);
				}
				if (a == Cleaner.AnalysisResult.Groups.Internet_Explorer__ActiveX_Downloads) {
					return AnalyzeInternetExplorerActiveXDownloads(c);
				}
				if (a == Cleaner.AnalysisResult.Groups.Internet_Explorer__History) {
					return AnalyzeInternetExplorerHistory(c);
				}
				if (a == Cleaner.AnalysisResult.Groups.Internet_Explorer__Cookies) {
					return AnalyzeInternetExplorerCookies(c);
				}
				if (a == Cleaner.AnalysisResult.Groups.Internet_Explorer__Tracking_Cookies) {
					return AnalyzeInternetExplorerTrackingCookies(AnalyzeInternetExplorerCookies(c), c);
				}
				if (a == Cleaner.AnalysisResult.Groups.Internet_Explorer__Internet_Cache) {
					return AnalyzeInternetExplorerCache(c);
				}
				if (a == Cleaner.AnalysisResult.Groups.Internet_Explorer__Recently_Types_URLs) {
					return InternetExplorerRecentlyTypedURLs(c);
				}
				if (a == Cleaner.AnalysisResult.Groups.Internet_Explorer__Index_Files) {
					return AnalyzeInternetExplorerIndexFiles(c);
				}
				if (a == Cleaner.AnalysisResult.Groups.Microsoft_Edge__Cookies) {
					return MicrosoftEdgeCookies(c);
				}
				if (a == Cleaner.AnalysisResult.Groups.Microsoft_Edge__Tracking_Cookies) {
					return MicrosoftEdgeTrackingCookies(MicrosoftEdgeCookies(c), c);
				}
				if (a == Cleaner.AnalysisResult.Groups.Microsoft_Edge__Internet_Cache) {
					return MicrosoftEdgeInternetCache(c);
				}
				if (a == Cleaner.AnalysisResult.Groups.Google_Chrome__Tracking_Local_Storage) {
					return GoogleChromeTrackingLocalStorage(c);
				}
				if (a == Cleaner.AnalysisResult.Groups.Google_Chrome__Internet_Cache) {
					return GoogleChromeInternetCache(c);
				}
				if (a == Cleaner.AnalysisResult.Groups.Google_Chrome__Cookies) {
					return GoogleChromeCookies(c);
				}
				if (a == Cleaner.AnalysisResult.Groups.Google_Chrome__Tracking_Cookies) {
					return GoogleChromeTrackingCookies(GoogleChromeCookies(c), c);
				}
				if (a == Cleaner.AnalysisResult.Groups.Google_Chrome__History) {
					return GoogleChromeHistory(c);
				}
				if (a == Cleaner.AnalysisResult.Groups.Google_Chrome__Search_History) {
					return GoogleChromeSearchHistory(c);
				}
				if (a == Cleaner.AnalysisResult.Groups.Google_Chrome__Predictive_Search_History) {
					return GoogleChromePredictiveSearchHistory(c);
				}
				if (a == Cleaner.AnalysisResult.Groups.Google_Chrome__Keywords_History) {
					return analysisGoogleChromeKeywordsHistory(c);
				}
				if (a == Cleaner.AnalysisResult.Groups.Google_Chrome__Download_History) {
					return analysisGoogleChromeDownloadHistory(c);
				}
				if (a == Cleaner.AnalysisResult.Groups.Google_Chrome__Fav_Icons_History) {
					return GoogleChromeFavIconsHistory(c);
				}
				if (a == Cleaner.AnalysisResult.Groups.Google_Chrome__Downloads) {
					return analysisGoogleChromeDownloads(c);
				}
				if (a == Cleaner.AnalysisResult.Groups.Google_Chrome__Logins) {
					return analysisGoogleChromeLogins(c);
				}
				if (a == Cleaner.AnalysisResult.Groups.Google_Chrome__Top_Sites) {
					return analysisGoogleChromeTopSites(c);
				}
				if (a == Cleaner.AnalysisResult.Groups.Google_Chrome__Autofill_Data) {
					return analysisGoogleChromeAutofillData(c);
				}
				if (a == Cleaner.AnalysisResult.Groups.Mozilla_Firefox__Internet_Cache) {
					return analysisMozillaFirefoxCache(c);
				}
				if (a == Cleaner.AnalysisResult.Groups.Mozilla_Firefox__Cookies) {
					return analysisMozillaFirefoxCookies(c);
				}
				if (a == Cleaner.AnalysisResult.Groups.Mozilla_Firefox__Tracking_Cookies) {
					return analysisMozillaFirefoxTrackingCookies(analysisMozillaFirefoxCookies(c), c);
				}
				if (a == Cleaner.AnalysisResult.Groups.Mozilla_Firefox__History) {
					return AnalyzeFirefoxHistory(c);
				}
				if (a == Cleaner.AnalysisResult.Groups.Mozilla_Firefox__Input_History) {
					return AnalyzeFirefoxInputHistory(c);
				}
				if (a == Cleaner.AnalysisResult.Groups.Mozilla_Firefox__Search_History) {
					return AnalyzeFirefoxSearchHistory(c);
				}
				if (a == Cleaner.AnalysisResult.Groups.Mozilla_Firefox__Fav_Icons_History) {
					return AnalyzeFirefoxFavIconsHistory(c);
				}
				if (a == Cleaner.AnalysisResult.Groups.Application__Flash_Cookies) {
					return analysisAdobeFlashCookies(c);
				}
			} catch (System.Exception exception) {
				// The four log arguments are string-table entries. Entries 86, 634 and 116 recur
				// in every handler in this class; only the third argument changes from method to
				// method.
				Reason.rsEngine.LogManager.logError(Protection.StringTable.Get(86), Protection.StringTable.Get(634), Protection.StringTable.Get(674), Protection.StringTable.Get(116), exception);
			}
			// Reached both when no branch matched and after a logged exception, so null does not
			// tell the caller which of the two happened.
			return null;
		}

		/// <summary>
		/// Collects files under two roots: the system temp path and a fixed string-table path. A
		/// path is skipped when its lowercased form is in a. List.Contains compares ordinally, so
		/// entries in a must themselves be lowercase to match. Each root has its own try, so a root
		/// that fails to list is skipped and the next root is still scanned.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static Cleaner.AnalysisResult AnalyzeTemporaryFiles(System.Collections.Generic.List<string> a) {
			// Created before the try, so a usable object is returned even when an early step
			// throws. Every analyzer below follows the same pattern.
			Cleaner.AnalysisResult analysisResult = new Cleaner.AnalysisResult();
			try {
				// Group and PathType are set before the localized description, so they are already
				// filled if GetText throws.
				analysisResult.Group = Cleaner.AnalysisResult.Groups.System__Temporary_Files;
				analysisResult.PathType = Cleaner.AnalysisResult.PathTypes.File;
				analysisResult.Description = Reason.rsUI.Managers.LanguageManager.GetText(Protection.StringTable.Get(692), Protection.StringTable.Get(758));
				System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
				list.Add(System.IO.Path.GetTempPath());
				list.Add(Protection.StringTable.Get(1050));
				System.Collections.Generic.List<string>.Enumerator enumerator = list.GetEnumerator();
				while (enumerator.MoveNext()) {
					string current = enumerator.Current;
					try {
						if (System.IO.Directory.Exists(current)) {
							// With AllDirectories, GetFiles throws if any subfolder cannot be
							// read. The catch around the whole listing then drops the entire root,
							// not just that subfolder.
							string[] files = System.IO.Directory.GetFiles(current, Protection.StringTable.Get(1084), System.IO.SearchOption.AllDirectories);
							for (int i = 0; i < files.Length; i++) {
								string file = files[i];
								try {
									// Two suffix exclusions use case-sensitive, culture-aware
									// EndsWith on the original path, while the exclusion list is
									// checked against the lowercased path. For example, if a holds
									// the lowercase form of a found path, that path is dropped
									// even when its name on disk has capitals; an entry in a that
									// has capitals never matches.
									if (!file.EndsWith(Protection.StringTable.Get(1090), System.StringComparison.CurrentCulture) && !file.EndsWith(Protection.StringTable.Get(1138), System.StringComparison.CurrentCulture) && !a.Contains(file.ToLower())) {
										analysisResult.AddPath(file);
									}
								} catch {
								}
							}
						}
					} catch {
					}
				}
			} catch (System.Exception ex) {
				Reason.rsEngine.LogManager.logError(Protection.StringTable.Get(86), Protection.StringTable.Get(634), Protection.StringTable.Get(1152), Protection.StringTable.Get(116), ex);
			}
			return analysisResult;
		}

		/// <summary>
		/// Gathers log-style files in four passes. The first covers the top level of the Windows
		/// folder, the second searches two folders recursively, the third lists three folders at
		/// the top level only, and the last checks single files, one built around the current user
		/// name. The first two passes keep a file only when its lowercased path ends with a given
		/// suffix and differs from one excluded path. The third pass takes every match of the
		/// shared pattern.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static Cleaner.AnalysisResult AnalyzeWindowsLogFiles(System.Collections.Generic.List<string> a) {
			Cleaner.AnalysisResult analysisResult = new Cleaner.AnalysisResult();
			try {
				analysisResult.Group = Cleaner.AnalysisResult.Groups.System__Windows_Log_Files;
				analysisResult.PathType = Cleaner.AnalysisResult.PathTypes.File;
				analysisResult.Description = Reason.rsUI.Managers.LanguageManager.GetText(Protection.StringTable.Get(1202), Protection.StringTable.Get(1272));
				System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
				list.Add(Reason.rsEngine.Utilities.FileSystemUtils.pathWindows());
				System.Collections.Generic.List<string>.Enumerator enumerator = list.GetEnumerator();
				while (enumerator.MoveNext()) {
					string current = enumerator.Current;
					if (System.IO.Directory.Exists(current)) {
						// In the first three passes, listing errors are not caught per folder. One
						// failure jumps to the outer handler, which logs it and returns the paths
						// from earlier passes, and the later passes are skipped.
						string[] files = System.IO.Directory.GetFiles(current, Protection.StringTable.Get(1752), System.IO.SearchOption.TopDirectoryOnly);
						for (int i = 0; i < files.Length; i++) {
							string file = files[i];
							// The exclusion compares the whole lowercased path as returned by
							// GetFiles, not just the file name. The string-table value must
							// therefore be a full lowercase path to ever match.
							if (file.ToLower() != Protection.StringTable.Get(1766) && file.ToLower().EndsWith(Protection.StringTable.Get(1826))) {
								try {
									analysisResult.AddPath(file);
								} catch {
								}
							}
						}
					}
				}
				// Reassigning list starts a fresh set of roots for the next pass; the earlier
				// enumerator is not used again.
				list = new System.Collections.Generic.List<string>();
				list.Add(System.IO.Path.Combine(Reason.rsEngine.Utilities.FileSystemUtils.pathWindows(), Protection.StringTable.Get(1838)));
				list.Add(Protection.StringTable.Get(1850));
				System.Collections.Generic.List<string>.Enumerator enumerator2 = list.GetEnumerator();
				while (enumerator2.MoveNext()) {
					string current2 = enumerator2.Current;
					if (System.IO.Directory.Exists(current2)) {
						// Same pattern and filter as the first pass, but recursive, so files in
						// nested folders are included.
						string[] files2 = System.IO.Directory.GetFiles(current2, Protection.StringTable.Get(1752), System.IO.SearchOption.AllDirectories);
						for (int j = 0; j < files2.Length; j++) {
							string file2 = files2[j];
							if (file2.ToLower() != Protection.StringTable.Get(1766) && file2.ToLower().EndsWith(Protection.StringTable.Get(1826))) {
								try {
									analysisResult.AddPath(file2);
								} catch {
								}
							}
						}
					}
				}
				list = new System.Collections.Generic.List<string>();
				list.Add(Protection.StringTable.Get(1890));
				list.Add(Protection.StringTable.Get(1958));
				list.Add(Protection.StringTable.Get(2028));
				System.Collections.Generic.List<string>.Enumerator enumerator3 = list.GetEnumerator();
				while (enumerator3.MoveNext()) {
					string current3 = enumerator3.Current;
					if (System.IO.Directory.Exists(current3)) {
						// No name filter here: every file matching the shared pattern at the top
						// of each folder is added.
						string[] files3 = System.IO.Directory.GetFiles(current3, Protection.StringTable.Get(1084), System.IO.SearchOption.TopDirectoryOnly);
						for (int k = 0; k < files3.Length; k++) {
							string file3 = files3[k];
							try {
								analysisResult.AddPath(file3);
							} catch {
							}
						}
					}
				}
				list = new System.Collections.Generic.List<string>();
				// The current user name is spliced between two fixed parts to form a per-user file
				// path; the other entries are fixed paths used as they are.
				list.Add(Protection.StringTable.Get(2054) + System.Environment.UserName + Protection.StringTable.Get(2076));
				list.Add(Protection.StringTable.Get(2180));
				list.Add(Protection.StringTable.Get(2330));
				list.Add(Protection.StringTable.Get(2408));
				list.Add(Protection.StringTable.Get(2484));
				list.Add(Protection.StringTable.Get(2568));
				list.Add(Protection.StringTable.Get(2634));
				System.Collections.Generic.List<string>.Enumerator enumerator4 = list.GetEnumerator();
				while (enumerator4.MoveNext()) {
					string current4 = enumerator4.Current;
					// Each single-file check has its own try, so a failure on one entry does not
					// stop the remaining entries.
					try {
						if (System.IO.File.Exists(current4)) {
							analysisResult.AddPath(current4);
						}
					} catch {
					}
				}
			} catch (System.Exception ex) {
				Reason.rsEngine.LogManager.logError(Protection.StringTable.Get(86), Protection.StringTable.Get(634), Protection.StringTable.Get(2700), Protection.StringTable.Get(116), ex);
			}
			return analysisResult;
		}

		/// <summary>
		/// Adds every file, at any depth, under one folder derived from the local application-data
		/// path, with no age, size or name filter.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static Cleaner.AnalysisResult AnalyzeWindowsCache(System.Collections.Generic.List<string> a) {
			Cleaner.AnalysisResult analysisResult = new Cleaner.AnalysisResult();
			try {
				analysisResult.Group = Cleaner.AnalysisResult.Groups.System__Windows_Cache;
				analysisResult.PathType = Cleaner.AnalysisResult.PathTypes.File;
				analysisResult.Description = Reason.rsUI.Managers.LanguageManager.GetText(Protection.StringTable.Get(2748), Protection.StringTable.Get(2810));
				System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
				// The base path is lowercased before Replace, so the search value must be
				// lowercase to be found. With no match, Replace returns the path unchanged and the
				// subfolder is joined to it as is.
				list.Add(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData).ToLower().Replace(Protection.StringTable.Get(3056), Protection.StringTable.Get(3072)), Protection.StringTable.Get(3094)));
				System.Collections.Generic.List<string>.Enumerator enumerator = list.GetEnumerator();
				while (enumerator.MoveNext()) {
					string current = enumerator.Current;
					if (System.IO.Directory.Exists(current)) {
						string[] files = System.IO.Directory.GetFiles(current, Protection.StringTable.Get(1084), System.IO.SearchOption.AllDirectories);
						for (int i = 0; i < files.Length; i++) {
							string file = files[i];
							try {
								analysisResult.AddPath(file);
							} catch {
							}
						}
					}
				}
			} catch (System.Exception ex) {
				Reason.rsEngine.LogManager.logError(Protection.StringTable.Get(86), Protection.StringTable.Get(634), Protection.StringTable.Get(3150), Protection.StringTable.Get(116), ex);
			}
			return analysisResult;
		}

		/// <summary>
		/// Adds every pattern match at any depth under a subfolder of the common application-data
		/// folder, with no age, size or name filter. The folder path is built twice, once for the
		/// existence check and once for the listing, so both expressions must be changed together.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static Cleaner.AnalysisResult AnalyzeDefenderLogFiles(System.Collections.Generic.List<string> a) {
			Cleaner.AnalysisResult analysisResult = new Cleaner.AnalysisResult();
			try {
				analysisResult.Group = Cleaner.AnalysisResult.Groups.System__Defender_Log_Files;
				analysisResult.PathType = Cleaner.AnalysisResult.PathTypes.File;
				analysisResult.Description = Reason.rsUI.Managers.LanguageManager.GetText(Protection.StringTable.Get(3192), Protection.StringTable.Get(3264));
				if (System.IO.Directory.Exists(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), Protection.StringTable.Get(3616)))) {
					string[] files = System.IO.Directory.GetFiles(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), Protection.StringTable.Get(3616)), Protection.StringTable.Get(1752), System.IO.SearchOption.AllDirectories);
					for (int i = 0; i < files.Length; i++) {
						string file = files[i];
						try {
							analysisResult.AddPath(file);
						} catch {
						}
					}
				}
			} catch (System.Exception ex) {
				Reason.rsEngine.LogManager.logError(Protection.StringTable.Get(86), Protection.StringTable.Get(634), Protection.StringTable.Get(3688), Protection.StringTable.Get(116), ex);
			}
			return analysisResult;
		}

		/// <summary>
		/// Selects dump files that are older than seven days and above a size floor. There are
		/// three kinds, each with its own floor. The first is one file, named by a registry value
		/// or by a fallback under the Windows folder. The other two are pattern searches run under
		/// both the local and the common application-data folders.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static Cleaner.AnalysisResult AnalyzeDumpFiles(System.Collections.Generic.List<string> a) {
			Cleaner.AnalysisResult analysisResult = new Cleaner.AnalysisResult();
			try {
				analysisResult.Group = Cleaner.AnalysisResult.Groups.System__Dump_Files;
				analysisResult.PathType = Cleaner.AnalysisResult.PathTypes.File;
				analysisResult.Description = Reason.rsUI.Managers.LanguageManager.GetText(Protection.StringTable.Get(3738), Protection.StringTable.Get(3794));
				// The registry value may contain environment variables, which are expanded before
				// the existence test. An exception from this read or the expansion goes to the
				// outer handler and ends the method with nothing added.
				string text = System.Environment.ExpandEnvironmentVariables(Reason.rsEngine.Utilities.RegistryHelper.GetValue(Microsoft.Win32.Registry.LocalMachine, Protection.StringTable.Get(4308), Protection.StringTable.Get(4402)));
				// If the expanded value does not name an existing file, a fixed name under the
				// Windows folder is tried instead.
				if (!System.IO.File.Exists(text)) {
					text = System.IO.Path.Combine(Reason.rsEngine.Utilities.FileSystemUtils.pathWindows(), Protection.StringTable.Get(4422));
				}
				if (System.IO.File.Exists(text)) {
					try {
						System.IO.FileInfo fileInfo = new System.IO.FileInfo(text);
						// Age is the gap between now and the last write, both in local time.
						// TotalDays > 7 is strict, so a file written exactly seven days ago is not
						// added. 10485760 bytes is 10 × 1024 × 1024, so an eight-day-old 12 MiB
						// file is added while a 9 MiB one is not.
						if (new System.TimeSpan(System.DateTime.Now.Ticks - fileInfo.LastWriteTime.Ticks).TotalDays > 7d && fileInfo.Length > 10485760L) {
							analysisResult.AddPath(text);
						}
					} catch {
					}
				}
				// The same subfolder name is searched under both the per-user and the machine-wide
				// application-data folders.
				System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
				list.Add(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), Protection.StringTable.Get(4446)));
				list.Add(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), Protection.StringTable.Get(4446)));
				System.Collections.Generic.List<string>.Enumerator enumerator = list.GetEnumerator();
				while (enumerator.MoveNext()) {
					string current = enumerator.Current;
					if (System.IO.Directory.Exists(current)) {
						// DirectoryInfo.GetFiles returns FileInfo objects, so age and size are
						// read without extra lookups. A listing failure here is not caught per
						// folder and ends all remaining scans through the outer handler.
						System.IO.FileInfo[] files = new System.IO.DirectoryInfo(current).GetFiles(Protection.StringTable.Get(4470), System.IO.SearchOption.AllDirectories);
						if (files.Length > 0) {
							System.IO.FileInfo[] array = files;
							for (int i = 0; i < array.Length; i++) {
								System.IO.FileInfo fileInfo2 = array[i];
								try {
									// The floor here is lower than for the single file: 2,485,760
									// bytes, about 2.37 MiB. For example, a 3 MiB file last
									// written ten days ago qualifies.
									if (new System.TimeSpan(System.DateTime.Now.Ticks - fileInfo2.LastWriteTime.Ticks).TotalDays > 7d && fileInfo2.Length > 2485760L) {
										analysisResult.AddPath(fileInfo2.FullName);
									}
								} catch {
								}
							}
						}
					}
				}
				list = new System.Collections.Generic.List<string>();
				list.Add(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), Protection.StringTable.Get(4484)));
				list.Add(System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), Protection.StringTable.Get(4484)));
				System.Collections.Generic.List<string>.Enumerator enumerator2 = list.GetEnumerator();
				while (enumerator2.MoveNext()) {
					string current2 = enumerator2.Current;
					if (System.IO.Directory.Exists(current2)) {
						System.IO.FileInfo[] files2 = new System.IO.DirectoryInfo(current2).GetFiles(Protection.StringTable.Get(4504), System.IO.SearchOption.AllDirectories);
						if (files2.Length > 0) {
							System.IO.FileInfo[] array2 = files2;
							for (int j = 0; j < array2.Length; j++) {
								System.IO.FileInfo fileInfo3 = array2[j];
								try {
									// The lowest floor of the three: 1,485,760 bytes, about 1.42
									// MiB. The strict seven-day age test still applies.
									if (new System.TimeSpan(System.DateTime.Now.Ticks - fileInfo3.LastWriteTime.Ticks).TotalDays > 7d && fileInfo3.Length > 1485760L) {
										analysisResult.AddPath(fileInfo3.FullName);
									}
								} catch {
								}
							}
						}
					}
				}
			} catch (System.Exception ex) {
				Reason.rsEngine.LogManager.logError(Protection.StringTable.Get(86), Protection.StringTable.Get(634), Protection.StringTable.Get(4514), Protection.StringTable.Get(116), ex);
			}
			return analysisResult;
		}

		/// <summary>
		/// Adds every file, at any depth, under one fixed path, with no filtering. The path is not
		/// checked for existence first, so a missing or unreadable path throws from GetFiles, is
		/// logged, and the empty result is returned.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static Cleaner.AnalysisResult AnalyzeRecycleBin(System.Collections.Generic.List<string> a) {
			Cleaner.AnalysisResult analysisResult = new Cleaner.AnalysisResult();
			try {
				analysisResult.Group = Cleaner.AnalysisResult.Groups.System__Recycle_Bin;
				analysisResult.PathType = Cleaner.AnalysisResult.PathTypes.File;
				analysisResult.Description = Reason.rsUI.Managers.LanguageManager.GetText(Protection.StringTable.Get(4550), Protection.StringTable.Get(4608));
				string[] array = System.IO.Directory.GetFiles(Protection.StringTable.Get(4886), Protection.StringTable.Get(1084), System.IO.SearchOption.AllDirectories);
				for (int i = 0; i < array.Length; i++) {
					string text = array[i];
					try {
						analysisResult.AddPath(text);
					} catch {
					}
				}
			} catch (System.Exception ex) {
				Reason.rsEngine.LogManager.logError(Protection.StringTable.Get(86), Protection.StringTable.Get(634), Protection.StringTable.Get(4920), Protection.StringTable.Get(116), ex);
			}
			return analysisResult;
		}

		/// <summary>
		/// Scans one fixed path recursively and keeps files whose lowercased path ends with either
		/// of two suffixes. Its description passes the same second string-table entry to GetText as
		/// the dump-file analyzer, so changing that entry changes both descriptions.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static Cleaner.AnalysisResult AnalyzeWindowsErrorReports(System.Collections.Generic.List<string> a) {
			Cleaner.AnalysisResult analysisResult = new Cleaner.AnalysisResult();
			try {
				analysisResult.Group = Cleaner.AnalysisResult.Groups.System__Windows_Error_Reports;
				analysisResult.PathType = Cleaner.AnalysisResult.PathTypes.File;
				analysisResult.Description = Reason.rsUI.Managers.LanguageManager.GetText(Protection.StringTable.Get(4958), Protection.StringTable.Get(3794));
				// As in the recycle-bin scan, the path is not checked first, so a missing folder
				// ends the method through the outer handler with an empty result.
				string[] array = System.IO.Directory.GetFiles(Protection.StringTable.Get(5036), Protection.StringTable.Get(1084), System.IO.SearchOption.AllDirectories);
				for (int i = 0; i < array.Length; i++) {
					string text = array[i];
					try {
						// Each path is lowercased before both suffix tests, so the suffixes must
						// be lowercase to match anything.
						if (text.ToLower().EndsWith(Protection.StringTable.Get(5136)) || text.ToLower().EndsWith(Protection.StringTable.Get(5148))) {
							analysisResult.AddPath(text);
						}
					} catch {
					}
				}
			} catch (System.Exception ex) {
				Reason.rsEngine.LogManager.logError(Protection.StringTable.Get(86), Protection.StringTable.Get(634), Protection.StringTable.Get(5160), Protection.StringTable.Get(116), ex);
			}
			return analysisResult;
		}
	}
}
