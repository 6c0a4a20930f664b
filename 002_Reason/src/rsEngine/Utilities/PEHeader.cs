/*
 * Builds a text signature from a PE file's imports. For each imported module whose name ends in
 * one of three suffixes, it appends every import that has a name, or whose ordinal can be resolved
 * to a name, as the module and export joined by fixed separators, and returns the joined text in
 * uppercase. An empty string comes back when there are no imports, when the text is short, or when
 * anything throws.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using Reason.rsEngine.Utilities;

namespace Reason.rsEngine.Utilities
{
    public partial class PEHeader
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private String GetImportSignature()
        {
            String result = "";
            String export = "";
            try
            {
                if (_imports == null)
                    return "";

                if (_imports.Count == 0)
                    return "";

                StringBuilder builder = new StringBuilder("");

                foreach (KeyValuePair<String, List<Import>> currentPair in _imports)
                {
                    String name = currentPair.Key;

                    // Modules with any other ending are skipped, and matching names lose their
                    // last four characters before use.
                    if (name.EndsWith(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(340234)) || name.EndsWith(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(240772)) || name.EndsWith(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(240742)))
                    {
                        name = name.Substring(0, name.Length - 4);

                        foreach (Import i in currentPair.Value)
                        {
                            if (i.Name.Length > 0)
                                export = i.Name;
                            else
                            {
                                // Unnamed imports fall back to an ordinal lookup, while an ordinal
                                // of zero gives no name and the import is then dropped by the
                                // length check below.
                                if (i.Ordinal > 0)
                                    export = GetOrdinalExportName(name, i.Ordinal);
                                else
                                    export = "";
                            }

                            if (export.Length > 0)
                                builder.Append(name + X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(8182) + export + X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(101004));
                        }
                    }
                }
                {
                    String final = builder.ToString();
                    if (final.EndsWith(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.D75ygOBQH(101004)))
                        final = final.Substring(0, final.Length - 1);

                    // The threshold is checked on the untrimmed builder length, so a result of 100
                    // characters or fewer is returned as empty.
                    if (builder.Length > 100)
                        result = final.ToUpper();
                }
            }
            catch
            {
            }

            return result;
        }
    }
}
