using System;
using System.IO;
using Reason.rsEngine;
using Reason.rsEngine.Utilities;
using Xunit;

namespace Reason.Tests {

    public class WebBrowserTests {
        [Fact]
        public void ReadersFindFirefoxDefaultSearchAndChromeNewTab() {
            // Mono computes ApplicationData and LocalApplicationData from XDG_CONFIG_HOME and
            // XDG_DATA_HOME at each call, so the profiles below are the ones the readers find.
            string root = Path.Combine(Path.GetTempPath(), "wbt-" + Guid.NewGuid().ToString("N"));
            string oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            string oldData = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            try {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(root, "roaming"));
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(root, "local"));
                Manager.initialize();

                string firefox = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Mozilla", "Firefox");
                string profile = Path.Combine(firefox, "Profiles", "t.default");
                Directory.CreateDirectory(profile);
                File.WriteAllText(Path.Combine(firefox, "profiles.ini"),
                    "[Profile1]\nName=other\nIsRelative=1\nPath=Profiles/o.other\n\n[Profile0]\nName=default\nIsRelative=1\nPath=Profiles/t.default\nDefault=1\n");
                File.WriteAllText(Path.Combine(profile, "prefs.js"), "user_pref(\"browser.search.defaultenginename\", \"Finder\");\n");
                File.WriteAllText(Path.Combine(profile, "search.json"),
                    "{\"engines\":[{\"_customData\":{\"engines\":[" +
                    "{\"_shortName\":\"Other\",\"_metaData\":{\"u\":{\"alias\":\"https://other.example/\"}}}," +
                    "{\"_shortName\":\"Finder\",\"description\":\"Find\",\"_metaData\":{\"u\":{\"alias\":\"https://find.example/s\"," +
                    "\"order\":[{\"name\":\"q\",\"value\":\"x\"},{\"name\":\"\",\"value\":\"skipped\"}]}}}]}}]}");

                WebBrowserUtils.Firefox.SearchPlugin plugin = WebBrowserUtils.Firefox.getDefaultSearchPlugin_SearchJSON();
                Assert.Equal("Finder", plugin.ShortName);
                Assert.Equal("https://find.example/s/q=x{searchTerms}", plugin.Template);
                Assert.Equal(Path.Combine(profile, "search.json"), plugin.Source);

                // The reader builds "Default\\Preferences" under the user data folder.
                string preferences = Path.Combine(WebBrowserUtils.Chrome.pathGoogleChromeUserData(), "Default\\Preferences");
                Directory.CreateDirectory(Path.GetDirectoryName(preferences));
                File.WriteAllText(preferences, "{\"variations_seed\":\"AAAA\",\"homepage\":\"https://Start.example/\",\"homepage_is_newtabpage\":true}");

                WebBrowserUtils.Chrome.NewTab newTab = Assert.Single(WebBrowserUtils.Chrome.getNewTabs());
                Assert.Equal("https://start.example/", newTab.URL);
                Assert.EndsWith(":homepage_is_newtabpage", newTab.Source);
            }
            finally {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", oldData);
                if (Directory.Exists(root)) Directory.Delete(root, true);
            }
        }
    }
}
