/*
 * Reads and repairs Firefox settings kept in the main profile's preferences file, namely the
 * new-tab URL and the default search engine name. getNewTabURL reads the file and is reused by
 * existsNewTab for a substring test and by resetNewTab, which resets the preference unless the URL
 * passes isTrustedURL. getDefaultSearchPluginName scans the raw file text through three fallbacks,
 * and getActiveSearchPlugin chains three plugin lookups. Each method here first asks
 * CommonUtility.CanExecute and returns an empty string, false or null when refused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.IO;
using Reason.rsUtils;

namespace Reason.rsEngine.Utilities
{
  internal sealed partial class WebBrowserUtils
  {
    internal sealed partial class Firefox
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static string getNewTabURL()
      {
        if (!CommonUtility.CanExecute(true, METHOD_NAME)) {
          return "";
        }

        string result = "";
        try {
          // The preferences file is read whole as UTF-8 text, and values are pulled out of it by
          // getPreferenceValue rather than by parsing the file format.
          string prefsFile = Path.Combine(TryGetMainProfilePath(), PREFS_FILE_NAME);
          if (File.Exists(prefsFile)) {
            string fileContent = File.ReadAllText(prefsFile, Encoding.UTF8);
            if (CommonUtility.SizeOfString(fileContent) > 0) {
              result = getPreferenceValue(fileContent, PREF_NEWTAB_URL);
              // The alternate preference is used only when the primary one yields an empty value
              // and the alternate has content, so a non-empty primary always wins.
              if (CommonUtility.SizeOfString(result) == 0 && CommonUtility.SizeOfString(getPreferenceValue(fileContent, PREF_NEWTAB_URL_ALT)) > 0) {
                result = getPreferenceValue(fileContent, PREF_NEWTAB_URL_ALT);
              }
            }
          }
        } catch (Exception ex) {
          // Any exception is logged and swallowed, so callers see an empty string for both a
          // missing setting and a failure.
          EventLogManager.addQueuedEventLog(new EventLogManager.EventLog(ReasonConstants.EVENTLOG_ERROR, "EGEN0003", METHOD_NAME, ErrorCodes.ERROR_MISC_ERROR, ex.ToString(), ""));
        }
        return result;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static bool existsNewTab(string match)
      {
        if (!CommonUtility.CanExecute(true, METHOD_NAME)) {
          return false;
        }

        bool result = false;
        try {
          // Comparison is case-insensitive through ToLower on both sides; an empty match returns
          // true because every string contains the empty string, while a null match throws, is
          // logged and gives false.
          result = getNewTabURL().ToLower().Contains(match.ToLower());
        } catch (Exception ex) {
          EventLogManager.addQueuedEventLog(new EventLogManager.EventLog(ReasonConstants.EVENTLOG_ERROR, "EGEN0003", METHOD_NAME, ErrorCodes.ERROR_MISC_ERROR, ex.ToString(), ""));
        }
        return result;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static bool resetNewTab()
      {
        if (!CommonUtility.CanExecute(true, METHOD_NAME)) {
          return false;
        }

        bool result = false;
        try {
          string newTabURL = getNewTabURL();
          // With no new-tab URL set there is nothing to reset, which counts as success.
          if (CommonUtility.SizeOfString(newTabURL) == 0) {
            return true;
          }

          // A trusted URL is left in place and reported as false, the same value as a failed
          // reset.
          if (isTrustedURL(newTabURL)) {
            return false;
          }

          // Only success on the primary preference sets the result to true and logs message 2039
          // with the old URL.
          if (resetPreference(PREF_NEWTAB_URL, true)) {
            result = true;
            EventLogManager.addQueuedEventLog(new EventLogManager.EventLog(ReasonConstants.EVENTLOG_MESSAGE, newTabURL, METHOD_NAME, "2039", 0, 0, 0, 0, 0, 0, 0, ReasonConstants.EMPTY_STRING));
          }

          // The alternate preference is reset as well, but its outcome does not affect the result.
          resetPreference(PREF_NEWTAB_URL_ALT, true);
        } catch (Exception ex) {
          EventLogManager.addQueuedEventLog(new EventLogManager.EventLog(ReasonConstants.EVENTLOG_ERROR, "EGEN0003", METHOD_NAME, ErrorCodes.ERROR_MISC_ERROR, ex.ToString(), ""));
        }
        return result;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static string getDefaultSearchPluginName()
      {
        if (!CommonUtility.CanExecute(true, METHOD_NAME)) {
          return "";
        }

        string result = "";
        int position;
        int end;
        string search;
        string engineId;

        // Unlike getNewTabURL, nothing below runs inside a try block, so a failure reading the
        // file reaches the caller.
        string prefsFile = Path.Combine(TryGetMainProfilePath(), PREFS_FILE_NAME);
        if (!File.Exists(prefsFile)) {
          return result;
        }

        string fileContent = File.ReadAllText(prefsFile, Encoding.UTF8);
        if (CommonUtility.SizeOfString(fileContent) <= 0) {
          return result;
        }

        // name stored directly in the preferences
        search = PREF_SEARCH_DEFAULT_SEARCH_ENGINE;
        // A match at offset 0 is treated the same as no match, so the older key name is tried
        // next.
        position = CommonUtility.IndexOfString(fileContent, search, StringComparison.CurrentCultureIgnoreCase);
        if (position <= 0) {
          search = PREF_SEARCH_DEFAULT_SEARCH_ENGINE_OLD;
          position = CommonUtility.IndexOfString(fileContent, search, StringComparison.CurrentCultureIgnoreCase);
        }
        if (position > 0) {
          // The value begins right after the key and runs up to the next POINTER1; for example, a
          // key found at 30 with length 10 starts the value at 40, and POINTER1 at 52 yields a
          // 12-character name.
          position += CommonUtility.SizeOfString(search);
          end = CommonUtility.IndexOfString(fileContent, POINTER1, position);
          if (end > position) {
            result = fileContent.Substring(position, end - position);
          }
        }

        // name looked up through the engine id
        if (CommonUtility.SizeOfString(result) == 0) {
          // engineId starts at the built-in default, so the name lookup still runs when the id
          // preference is absent.
          engineId = DEFAULT_SEARCH_ENGINE_ID;
          search = PREF_SEARCH_ENGINE_ID;
          position = CommonUtility.IndexOfString(fileContent, search, StringComparison.CurrentCultureIgnoreCase);
          if (position <= 0) {
            search = PREF_SEARCH_ENGINE_ID_OLD;
            position = CommonUtility.IndexOfString(fileContent, search, StringComparison.CurrentCultureIgnoreCase);
          }
          if (position > 0) {
            position += CommonUtility.SizeOfString(search);
            end = CommonUtility.IndexOfString(fileContent, POINTER1, position);
            if (end > position) {
              engineId = fileContent.Substring(position, end - position);
            }
          }

          if (CommonUtility.SizeOfString(engineId) > 0) {
            // The name key is built around the engine id, first with the current suffix and then
            // with the older one.
            search = PREF_SEARCH_NAME_PREFIX + engineId + PREF_SEARCH_NAME_SUFFIX;
            position = CommonUtility.IndexOfString(fileContent, search, StringComparison.CurrentCultureIgnoreCase);
            if (position <= 0) {
              search = PREF_SEARCH_NAME_PREFIX + engineId + PREF_SEARCH_NAME_SUFFIX_OLD;
              position = CommonUtility.IndexOfString(fileContent, search, StringComparison.CurrentCultureIgnoreCase);
            }
            if (position > 0) {
              position += CommonUtility.SizeOfString(search);
              end = CommonUtility.IndexOfString(fileContent, POINTER1, position);
              if (end > position) {
                result = fileContent.Substring(position, end - position);
              }
            }
          }
        }

        // name looked up through the engine order
        if (CommonUtility.SizeOfString(result) == 0) {
          // The engine-order preference is read in the same way, and its value is used as the
          // engine id for the same name lookup.
          engineId = DEFAULT_SEARCH_ENGINE_ID;
          search = PREF_SEARCH_ENGINE_ORDER;
          position = CommonUtility.IndexOfString(fileContent, search, StringComparison.CurrentCultureIgnoreCase);
          if (position <= 0) {
            search = PREF_SEARCH_ENGINE_ORDER_OLD;
            position = CommonUtility.IndexOfString(fileContent, search, StringComparison.CurrentCultureIgnoreCase);
          }
          if (position > 0) {
            position += CommonUtility.SizeOfString(search);
            end = CommonUtility.IndexOfString(fileContent, POINTER1, position);
            if (end > position) {
              engineId = fileContent.Substring(position, end - position);
            }
          }

          // These early returns hand back result while it is still empty.
          if (CommonUtility.SizeOfString(engineId) <= 0) {
            return result;
          }

          search = PREF_SEARCH_NAME_PREFIX + engineId + PREF_SEARCH_NAME_SUFFIX;
          position = CommonUtility.IndexOfString(fileContent, search, StringComparison.CurrentCultureIgnoreCase);
          if (position <= 0) {
            search = PREF_SEARCH_NAME_PREFIX + engineId + PREF_SEARCH_NAME_SUFFIX_OLD;
            position = CommonUtility.IndexOfString(fileContent, search, StringComparison.CurrentCultureIgnoreCase);
          }
          if (position <= 0) {
            return result;
          }
          position += CommonUtility.SizeOfString(search);
          end = CommonUtility.IndexOfString(fileContent, POINTER1, position);
          if (end <= position) {
            return result;
          }
          result = fileContent.Substring(position, end - position);
        }
        return result;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      internal static WebBrowserUtils.Firefox.SearchPlugin getActiveSearchPlugin()
      {
        if (!CommonUtility.CanExecute(true, METHOD_NAME)) {
          return null;
        }

        WebBrowserUtils.Firefox.SearchPlugin result = null;
        List<WebBrowserUtils.Firefox.SearchPlugin> plugins = null;

        // Lookups run from the default plugin, then the current one, then a scan of all plugins,
        // and the first non-null answer is returned.
        result = getDefaultSearchPlugin();
        if (result != null) {
          return result;
        }

        result = getCurrentSearchPlugin();
        if (result != null) {
          return result;
        }

        plugins = getSearchPlugins();

        // Only a plugin flagged IsDefault is returned from the list; a non-empty list with no
        // flagged plugin gives null.
        if (plugins != null && CommonUtility.SizeOfList(plugins) > 0) {
          foreach (WebBrowserUtils.Firefox.SearchPlugin plugin in plugins) {
            if (plugin.IsDefault) {
              return plugin;
            }
          }
          return null;
        } else if (plugins != null && CommonUtility.SizeOfList(plugins) == 1) {
          return plugins.FirstOrDefault();
        } else {
          return null;
        }
      }
    }
  }
}
