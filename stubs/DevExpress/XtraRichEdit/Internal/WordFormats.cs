// Stand-in for DevExpress.XtraRichEdit.Internal (readers of Word documents: DOCX through its word/document.xml, DOC 97-2003 through its piece table), written from this repo's callers.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace DevExpress.XtraRichEdit.Internal
{
    /// <summary>
    /// Reads Word files as text only. DocxFormat walks the paragraphs and runs of word/document.xml
    /// and keeps bold, italic and underline. DocFormat opens the compound file through
    /// CompoundFile, follows the piece table to gather the main text, strips field codes, and then
    /// splits the text into lines with TextFormat.Read. Pictures, tables, fonts, headers, footnotes
    /// and styles are not read, and no formatting survives from a .doc file, unlike the DevExpress
    /// importers.
    /// </summary>
    internal static class DocxFormat
    {
        private static readonly XNamespace W = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";

        public static TextDocument Read(byte[] data)
        {
            TextDocument doc = new TextDocument();
            using (ZipArchive zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read))
            {
                ZipArchiveEntry entry = zip.GetEntry("word/document.xml");
                if (entry == null) return doc;
                XDocument xml;
                using (Stream s = entry.Open()) xml = XDocument.Load(s);
                XElement body = xml.Root?.Element(W + "body");
                if (body == null) return doc;
                foreach (XElement p in body.Descendants(W + "p"))
                {
                    TextParagraph para = new TextParagraph();
                    foreach (XElement r in p.Descendants(W + "r"))
                    {
                        // Only direct run properties count here, so bold or italic that comes from
                        // a paragraph or character style leaves the run plain.
                        XElement rPr = r.Element(W + "rPr");
                        bool bold = On(rPr?.Element(W + "b")), italic = On(rPr?.Element(W + "i"));
                        XElement u = rPr?.Element(W + "u");
                        bool underline = u != null && (string)u.Attribute(W + "val") != "none";
                        StringBuilder text = new StringBuilder();
                        foreach (XElement part in r.Elements())
                        {
                            if (part.Name == W + "t") text.Append(part.Value);
                            else if (part.Name == W + "tab") text.Append('\t');
                            else if (part.Name == W + "br" || part.Name == W + "cr") text.Append('\n');
                            else if (part.Name == W + "noBreakHyphen") text.Append('-');
                        }
                        para.Add(new TextRun { Text = text.ToString(), Bold = bold, Italic = italic, Underline = underline });
                    }
                    doc.Paragraphs.Add(para);
                }
            }
            return doc;
        }

        private static bool On(XElement toggle)
        {
            if (toggle == null) return false;
            string val = (string)toggle.Attribute(W + "val");
            return val == null || (val != "0" && val != "false" && val != "off");
        }
    }

    /// <summary>Word 97-2003 (.doc): the text of the main document, read from the compound file's WordDocument and table streams.</summary>
    internal static class DocFormat
    {
        /// <summary>
        /// Text past ccpText, such as headers, footnotes and comments stored after the main
        /// document, is cut off and never read.
        /// </summary>
        public static TextDocument Read(byte[] data)
        {
            CompoundFile cf = new CompoundFile(data);
            byte[] word = cf.GetStream("WordDocument");
            if (word == null) return new TextDocument();
            ushort flags = BitConverter.ToUInt16(word, 0x0A);
            byte[] table = cf.GetStream((flags & 0x0200) != 0 ? "1Table" : "0Table");
            int ccpText = BitConverter.ToInt32(word, 0x4C);
            int fcClx = BitConverter.ToInt32(word, 0x1A2), lcbClx = BitConverter.ToInt32(word, 0x1A6);
            StringBuilder text = new StringBuilder();
            Encoding cp1252 = Encoding.GetEncoding(1252);
            if (table != null && lcbClx > 0)
            {
                int pos = fcClx;
                while (pos < fcClx + lcbClx && table[pos] == 0x01) pos += 3 + BitConverter.ToInt16(table, pos + 1);
                if (table[pos] == 0x02)
                {
                    int lcb = BitConverter.ToInt32(table, pos + 1), plc = pos + 5, n = (lcb - 4) / 12;
                    for (int k = 0; k < n && text.Length < ccpText; k++)
                    {
                        int cpStart = BitConverter.ToInt32(table, plc + 4 * k), cpEnd = BitConverter.ToInt32(table, plc + 4 * (k + 1));
                        uint fc = BitConverter.ToUInt32(table, plc + 4 * (n + 1) + 8 * k + 2);
                        int count = cpEnd - cpStart;
                        if ((fc & 0x40000000) != 0) text.Append(cp1252.GetString(word, (int)((fc & 0x3FFFFFFF) / 2), count));
                        else text.Append(Encoding.Unicode.GetString(word, (int)fc, 2 * count));
                    }
                }
            }
            else
            {
                // Without a piece table the text lies in one piece from fcMin.
                int fcMin = BitConverter.ToInt32(word, 0x18);
                text.Append(cp1252.GetString(word, fcMin, Math.Min(ccpText, word.Length - fcMin)));
            }
            if (text.Length > ccpText) text.Length = ccpText;
            return TextFormat.Read(Clean(text.ToString()));
        }

        /// <summary>Paragraph and cell marks become line ends and tabs; field codes are dropped, their results kept.</summary>
        private static string Clean(string raw)
        {
            StringBuilder sb = new StringBuilder();
            Stack<bool> inCode = new Stack<bool>();
            foreach (char c in raw)
            {
                switch (c)
                {
                    case '\x13': inCode.Push(true); continue;
                    case '\x14': if (inCode.Count > 0) { inCode.Pop(); inCode.Push(false); } continue;
                    case '\x15': if (inCode.Count > 0) inCode.Pop(); continue;
                }
                if (inCode.Count > 0 && inCode.Peek()) continue;
                switch (c)
                {
                    case '\r': case '\x0C': sb.Append('\n'); break;
                    case '\x07': sb.Append('\t'); break;
                    case '\x0B': sb.Append('\n'); break;
                    case '\x1E': sb.Append('-'); break;
                    case '\x01': case '\x08': case '\x1F': case '\x05': break;
                    default: sb.Append(c); break;
                }
            }
            return sb.ToString().TrimEnd('\n');
        }
    }

    /// <summary>Reads the streams of an OLE compound file (the container of .doc files).</summary>
    internal class CompoundFile
    {
        private readonly byte[] data;
        private readonly int sectorSize, miniSectorSize, miniCutoff;
        private readonly List<int> fat = new List<int>(), miniFat = new List<int>();
        private readonly List<(string Name, int Type, int Start, long Size)> entries = new List<(string, int, int, long)>();
        private byte[] miniStream;

        public CompoundFile(byte[] data)
        {
            this.data = data;
            sectorSize = 1 << BitConverter.ToUInt16(data, 0x1E);
            miniSectorSize = 1 << BitConverter.ToUInt16(data, 0x20);
            miniCutoff = BitConverter.ToInt32(data, 0x38);
            List<int> fatSectors = new List<int>();
            for (int k = 0; k < 109; k++)
            {
                int s = BitConverter.ToInt32(data, 0x4C + 4 * k);
                if (s >= 0) fatSectors.Add(s);
            }
            int difat = BitConverter.ToInt32(data, 0x44);
            while (difat >= 0 && Offset(difat) < data.Length)
            {
                for (int k = 0; k < sectorSize / 4 - 1; k++)
                {
                    int s = BitConverter.ToInt32(data, Offset(difat) + 4 * k);
                    if (s >= 0) fatSectors.Add(s);
                }
                difat = BitConverter.ToInt32(data, Offset(difat) + sectorSize - 4);
            }
            foreach (int s in fatSectors)
                for (int k = 0; k < sectorSize / 4 && Offset(s) + 4 * k + 4 <= data.Length; k++)
                    fat.Add(BitConverter.ToInt32(data, Offset(s) + 4 * k));
            byte[] dir = ReadChain(BitConverter.ToInt32(data, 0x30), -1);
            for (int k = 0; k + 128 <= dir.Length; k += 128)
            {
                int nameLen = BitConverter.ToUInt16(dir, k + 0x40);
                string name = nameLen >= 2 ? Encoding.Unicode.GetString(dir, k, nameLen - 2) : "";
                entries.Add((name, dir[k + 0x42], BitConverter.ToInt32(dir, k + 0x74), BitConverter.ToUInt32(dir, k + 0x78)));
            }
            byte[] miniFatBytes = ReadChain(BitConverter.ToInt32(data, 0x3C), -1);
            for (int k = 0; k + 4 <= miniFatBytes.Length; k += 4) miniFat.Add(BitConverter.ToInt32(miniFatBytes, k));
        }

        private int Offset(int sector) => (sector + 1) * sectorSize;

        private byte[] ReadChain(int start, long size)
        {
            MemoryStream ms = new MemoryStream();
            int guard = 0;
            for (int s = start; s >= 0 && guard++ < 1000000; s = s < fat.Count ? fat[s] : -2)
            {
                int off = Offset(s);
                if (off >= data.Length) break;
                ms.Write(data, off, Math.Min(sectorSize, data.Length - off));
            }
            byte[] result = ms.ToArray();
            return size >= 0 && size < result.Length ? result.Take((int)size).ToArray() : result;
        }

        public byte[] GetStream(string name)
        {
            var e = entries.FirstOrDefault(x => x.Type == 2 && x.Name == name);
            if (e.Name == null) return null;
            if (e.Size >= miniCutoff) return ReadChain(e.Start, e.Size);
            if (miniStream == null) miniStream = ReadChain(entries[0].Start, entries[0].Size);
            MemoryStream ms = new MemoryStream();
            for (int s = e.Start; s >= 0 && s < miniFat.Count && ms.Length < e.Size; s = miniFat[s])
                ms.Write(miniStream, s * miniSectorSize, Math.Min(miniSectorSize, miniStream.Length - s * miniSectorSize));
            return ms.ToArray().Take((int)e.Size).ToArray();
        }
    }
}
