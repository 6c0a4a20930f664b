using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Reason.rsEngine.Utilities
{
    internal sealed partial class WebBrowserUtils
    {
        internal sealed partial class Firefox
        {
            internal sealed partial class Maifest
            {
                /// <summary>
                /// Parses one add-on's entry from a Firefox RDF-style manifest. Each field is found
                /// by a lowercase search for its tag, starting at the add-on's own block, and is
                /// used only if the tag falls inside that block. Any exception is logged and leaves
                /// the fields as they were when it was thrown.
                /// </summary>
                [MethodImpl(MethodImplOptions.NoInlining)]
                public Maifest(string extensionspath, string extensionID)
                {
                    // Every text field starts as empty rather than null, so callers can read
                    // Length or compare without a null check when a tag is missing or the file is
                    // skipped.
                    Name = "";
                    Description = "";
                    Version = "";
                    Creator = "";
                    HomePageURL = "";
                    // The add-on counts as active unless an isDisabled marker is found inside its
                    // own block.
                    IsActive = true;
                    pathicon = "";
                    try
                    {
                        // Paths of 20 characters or fewer are skipped without reading, and the
                        // fields keep their defaults.
                        if (File.Exists(extensionspath) && extensionspath.Length > 20)
                        {
                            string content = File.ReadAllText(extensionspath);
                            // Files of 100 characters or fewer are treated as holding no entry.
                            // IsLoaded can still be set below, but Name is empty here, so it stays
                            // unset.
                            if (content.Length > 100)
                            {
                                // The trailing "%" stops a match on an ID that only begins with
                                // extensionID. For example, "abc" does not match "<em:id>abcd%".
                                string key = "<em:id>" + extensionID + "%";
                                int blockStart = content.ToLower().IndexOf(key.ToLower());
                                // A match at index 0 is rejected as well as a miss, so every later
                                // check of "start > blockStart" also means the tag comes after the
                                // ID.
                                if (blockStart > 0)
                                {
                                    // The end tag is lowercased in the search but the content is
                                    // not, so this only matches if the file writes the tag in
                                    // lowercase. Otherwise the search returns -1, and the next
                                    // check makes the block run to the end of the file.
                                    int blockEnd = content.ToLower().IndexOf("</RDF:Description>", blockStart + key.Length);
                                    if (blockEnd < blockStart)
                                    {
                                        blockEnd = content.Length;
                                    }

                                    // The marker is searched for from the block start and counts
                                    // only if it falls between blockStart and blockEnd. A match in
                                    // a later add-on's block is ignored.
                                    int start = content.ToLower().IndexOf("/isdisabled=16", blockStart);
                                    if (start > blockStart && start < blockEnd)
                                    {
                                        IsActive = false;
                                    }

                                    int end;

                                    key = "<em:name>";
                                    start = content.ToLower().IndexOf(key.ToLower(), blockStart);
                                    if (start > blockStart && start < blockEnd)
                                    {
                                        // The closing tag is searched for in the original casing,
                                        // unlike the opening tags, so the two searches do not
                                        // behave the same way on mixed-case files.
                                        end = content.IndexOf("</Description>", start + key.Length);
                                        if (end > start)
                                        {
                                            // Each value is cleaned the same way. It is trimmed,
                                            // one leading "%" is dropped, it is cut at the next
                                            // "%", one trailing "&" is dropped, and a bare "%20"
                                            // becomes empty. For example, "%My Addon%20&x" becomes
                                            // "My Addon".
                                            Name = content.Substring(start + key.Length, end - (start + key.Length)).Trim();
                                            if (Name.StartsWith("%"))
                                            {
                                                Name = Name.Remove(0, 1);
                                            }
                                            if (Name.Contains("%"))
                                            {
                                                Name = Name.Substring(0, Name.IndexOf("%"));
                                            }
                                            if (Name.EndsWith("&"))
                                            {
                                                Name = Name.Remove(Name.Length - 1, 1);
                                            }
                                            // After the cut at the first "%", the value no longer
                                            // contains "%", so this check never matches here. The
                                            // same holds for the other fields.
                                            if (Name == "%20")
                                            {
                                                Name = "";
                                            }
                                        }
                                    }

                                    // Version, homepage, creator and description use the same
                                    // search-and-clean steps as the name, each starting again from
                                    // blockStart.
                                    key = "<em:version>";
                                    start = content.ToLower().IndexOf(key.ToLower(), blockStart);
                                    if (start > blockStart && start < blockEnd)
                                    {
                                        end = content.IndexOf("</Description>", start + key.Length);
                                        if (end > start)
                                        {
                                            Version = content.Substring(start + key.Length, end - (start + key.Length)).Trim();
                                            if (Version.StartsWith("%"))
                                            {
                                                Version = Version.Remove(0, 1);
                                            }
                                            if (Version.Contains("%"))
                                            {
                                                Version = Version.Substring(0, Version.IndexOf("%"));
                                            }
                                            if (Version.EndsWith("&"))
                                            {
                                                Version = Version.Remove(Version.Length - 1, 1);
                                            }
                                            if (Version == "%20")
                                            {
                                                Version = "";
                                            }
                                        }
                                    }

                                    key = "<em:homepageurl>";
                                    start = content.ToLower().IndexOf(key.ToLower(), blockStart);
                                    if (start > blockStart && start < blockEnd)
                                    {
                                        end = content.IndexOf("</Description>", start + key.Length);
                                        if (end > start)
                                        {
                                            HomePageURL = content.Substring(start + key.Length, end - (start + key.Length)).Trim();
                                            if (HomePageURL.StartsWith("%"))
                                            {
                                                HomePageURL = HomePageURL.Remove(0, 1);
                                            }
                                            if (HomePageURL.Contains("%"))
                                            {
                                                HomePageURL = HomePageURL.Substring(0, HomePageURL.IndexOf("%"));
                                            }
                                            if (HomePageURL.EndsWith("&"))
                                            {
                                                HomePageURL = HomePageURL.Remove(HomePageURL.Length - 1, 1);
                                            }
                                            if (HomePageURL == "%20")
                                            {
                                                HomePageURL = "";
                                            }
                                            // If the first homepage value cleans down to empty, a
                                            // second occurrence of the same tag is tried. That
                                            // value is read up to "</u:url>" instead of
                                            // "</Description>", and it keeps any trailing "&".
                                            if (HomePageURL.Length == 0)
                                            {
                                                // The search resumes 10 characters after the first
                                                // match, which is past the start of that tag. This
                                                // keeps the same occurrence from being found again.
                                                start = content.ToLower().IndexOf(key.ToLower(), start + 10);
                                                if (start > blockStart && start < blockEnd)
                                                {
                                                    end = content.IndexOf("</u:url>", start + key.Length);
                                                    if (end > start)
                                                    {
                                                        HomePageURL = content.Substring(start + key.Length, end - (start + key.Length)).Trim();
                                                        if (HomePageURL.StartsWith("%"))
                                                        {
                                                            HomePageURL = HomePageURL.Remove(0, 1);
                                                        }
                                                        if (HomePageURL.Contains("%"))
                                                        {
                                                            HomePageURL = HomePageURL.Substring(0, HomePageURL.IndexOf("%"));
                                                        }
                                                        if (HomePageURL == "%20")
                                                        {
                                                            HomePageURL = "";
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    key = "<em:creator>";
                                    start = content.ToLower().IndexOf(key.ToLower(), blockStart);
                                    if (start > blockStart && start < blockEnd)
                                    {
                                        end = content.IndexOf("</Description>", start + key.Length);
                                        if (end > start)
                                        {
                                            Creator = content.Substring(start + key.Length, end - (start + key.Length)).Trim();
                                            if (Creator.StartsWith("%"))
                                            {
                                                Creator = Creator.Remove(0, 1);
                                            }
                                            if (Creator.Contains("%"))
                                            {
                                                Creator = Creator.Substring(0, Creator.IndexOf("%"));
                                            }
                                            if (Creator.EndsWith("&"))
                                            {
                                                Creator = Creator.Remove(Creator.Length - 1, 1);
                                            }
                                            if (Creator == "%20")
                                            {
                                                Creator = "";
                                            }
                                        }
                                    }

                                    key = "<em:description>";
                                    start = content.ToLower().IndexOf(key.ToLower(), blockStart);
                                    if (start > blockStart && start < blockEnd)
                                    {
                                        end = content.IndexOf("</Description>", start + key.Length);
                                        if (end > start)
                                        {
                                            Description = content.Substring(start + key.Length, end - (start + key.Length)).Trim();
                                            if (Description.StartsWith("%"))
                                            {
                                                Description = Description.Remove(0, 1);
                                            }
                                            if (Description.Contains("%"))
                                            {
                                                Description = Description.Substring(0, Description.IndexOf("%"));
                                            }
                                            if (Description.EndsWith("&"))
                                            {
                                                Description = Description.Remove(Description.Length - 1, 1);
                                            }
                                            if (Description == "%20")
                                            {
                                                Description = "";
                                            }
                                            // The description gets the same second-occurrence
                                            // fallback as the homepage. It also ends at
                                            // "</u:url>", but unlike the homepage it strips a
                                            // trailing "&".
                                            if (Description.Length == 0)
                                            {
                                                start = content.ToLower().IndexOf(key.ToLower(), start + 10);
                                                if (start > blockStart && start < blockEnd)
                                                {
                                                    end = content.IndexOf("</u:url>", start + key.Length);
                                                    if (end > start)
                                                    {
                                                        Description = content.Substring(start + key.Length, end - (start + key.Length)).Trim();
                                                        if (Description.StartsWith("%"))
                                                        {
                                                            Description = Description.Remove(0, 1);
                                                        }
                                                        if (Description.Contains("%"))
                                                        {
                                                            Description = Description.Substring(0, Description.IndexOf("%"));
                                                        }
                                                        if (Description.EndsWith("&"))
                                                        {
                                                            Description = Description.Remove(Description.Length - 1, 1);
                                                        }
                                                        if (Description == "%20")
                                                        {
                                                            Description = "";
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // IsLoaded is set only when the name has at least 2 characters. A
                            // one-letter or missing name leaves the entry counted as not loaded,
                            // even if other fields were found.
                            if (Name.Length > 1)
                            {
                                IsLoaded = true;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // If an exception is thrown partway through, the fields parsed before it
                        // keep their values and IsLoaded stays unset. The log entry records the
                        // declaring type's name along with the error.
                        Logger.WriteError(MethodBase.GetCurrentMethod().DeclaringType.Name, "Firefox", "The configuration xml file could not be readed", "Wrong file - UserID unknown", ex);
                    }
                }
            }
        }
    }
}
