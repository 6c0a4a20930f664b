using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Reason.rsEngine.Utilities
{
    /// <summary>
    /// Reads a Portable Executable file's headers and its import table.
    /// </summary>
    public partial class PEHeader
    {
        public sealed class Import
        {
            public string Name = "";
            public int Ordinal = 0;
        }

        private Dictionary<string, List<Import>> _imports;
        private byte[] data;
        private int sectionTable, sectionCount, directoryTable;

        /// <summary>True when the file has the MZ and PE signatures.</summary>
        public bool IsPE { get; private set; }
        public bool Is64 { get; private set; }

        public PEHeader(string filePath)
        {
            try
            {
                data = File.ReadAllBytes(filePath);
                if (data.Length < 64 || data[0] != 'M' || data[1] != 'Z') return;
                int pe = BitConverter.ToInt32(data, 0x3C);
                if (pe <= 0 || pe + 24 > data.Length || BitConverter.ToUInt32(data, pe) != 0x00004550) return;
                IsPE = true;
                sectionCount = BitConverter.ToUInt16(data, pe + 6);
                int optional = pe + 24;
                sectionTable = optional + BitConverter.ToUInt16(data, pe + 20);
                Is64 = BitConverter.ToUInt16(data, optional) == 0x20B;
                directoryTable = optional + (Is64 ? 112 : 96);
                _imports = readImports(BitConverter.ToInt32(data, directoryTable + 8));
            }
            catch
            {
                _imports = null;
            }
        }

        /// <summary>The file offset of a relative virtual address, or -1 when no section holds it.</summary>
        private int offsetOf(long rva)
        {
            for (int i = 0; i < sectionCount; i++)
            {
                int s = sectionTable + i * 40;
                uint va = BitConverter.ToUInt32(data, s + 12), size = Math.Max(BitConverter.ToUInt32(data, s + 8), BitConverter.ToUInt32(data, s + 16));
                if (rva >= va && rva < va + size) return (int)(rva - va + BitConverter.ToUInt32(data, s + 20));
            }
            return -1;
        }

        private string readString(int offset)
        {
            int end = offset;
            while (end < data.Length && data[end] != 0) end++;
            return Encoding.ASCII.GetString(data, offset, end - offset);
        }

        private Dictionary<string, List<Import>> readImports(int importRva)
        {
            Dictionary<string, List<Import>> imports = new Dictionary<string, List<Import>>(StringComparer.OrdinalIgnoreCase);
            int descriptor = offsetOf(importRva);
            for (; descriptor > 0 && BitConverter.ToUInt32(data, descriptor + 12) != 0; descriptor += 20)
            {
                string dll = readString(offsetOf(BitConverter.ToUInt32(data, descriptor + 12))).ToLower();
                uint thunkRva = BitConverter.ToUInt32(data, descriptor);
                int thunk = offsetOf(thunkRva != 0 ? thunkRva : BitConverter.ToUInt32(data, descriptor + 16));
                List<Import> list = imports.ContainsKey(dll) ? imports[dll] : (imports[dll] = new List<Import>());
                for (; thunk > 0; thunk += Is64 ? 8 : 4)
                {
                    ulong entry = Is64 ? BitConverter.ToUInt64(data, thunk) : BitConverter.ToUInt32(data, thunk);
                    if (entry == 0) break;
                    bool byOrdinal = Is64 ? (entry & 0x8000000000000000UL) != 0 : (entry & 0x80000000UL) != 0;
                    list.Add(byOrdinal ? new Import { Ordinal = (int)(entry & 0xFFFF) } : new Import { Name = readString(offsetOf((long)(entry & 0x7FFFFFFF)) + 2) });
                }
            }
            return imports;
        }

        /// <summary>The name a system library exports under the ordinal, or "" when the library or ordinal is not found.</summary>
        private string GetOrdinalExportName(string libraryName, int ordinal)
        {
            try
            {
                PEHeader library = new PEHeader(Path.Combine(Environment.SystemDirectory, libraryName + ".dll"));
                if (!library.IsPE) return "";
                int exports = library.offsetOf(BitConverter.ToInt32(library.data, library.directoryTable));
                if (exports <= 0) return "";
                int index = ordinal - BitConverter.ToInt32(library.data, exports + 16);
                int names = library.offsetOf(BitConverter.ToUInt32(library.data, exports + 32)), ordinals = library.offsetOf(BitConverter.ToUInt32(library.data, exports + 36));
                for (int i = 0; i < BitConverter.ToInt32(library.data, exports + 24); i++)
                    if (BitConverter.ToUInt16(library.data, ordinals + i * 2) == index)
                        return library.readString(library.offsetOf(BitConverter.ToUInt32(library.data, names + i * 4)));
            }
            catch { }
            return "";
        }
    }
}
