/*
 * Maps a file name to a MIME type string by the text after its last dot, using a table filled once
 * when the class is first used. The table is built with indexer assignments, so when an extension
 * appears more than once the last line for it decides the result, and several early entries are
 * replaced that way further down. getMimeType returns application/octet-stream for names with no
 * usable extension and for extensions the table lacks, so it returns a string for any non-null
 * input.
 */
using System;
using System.Collections.Generic;

namespace Seldelio.Comm.intern.Http
{
    /// <summary>
    /// Keys are lowercase and the default Dictionary comparer is case-sensitive, so "REPORT.PDF"
    /// gets application/octet-stream rather than application/pdf.
    /// </summary>
    public static class MimeType
    {
        /// <summary>
        /// Filled by the static constructor and only read afterwards, by getMimeType.
        /// </summary>
        private static IDictionary<string, string> MIMETYPES_FILETYPEMAP = new Dictionary<string, string>();

        /// <summary>
        /// Repeated keys take the value of their last assignment; a repeat with the same value
        /// leaves the map unchanged.
        /// </summary>
        static MimeType()
        {
            MIMETYPES_FILETYPEMAP["dwg"] = ("application/acad");
            MIMETYPES_FILETYPEMAP["asd"] = ("application/astound");
            MIMETYPES_FILETYPEMAP["asn"] = ("application/astound");
            MIMETYPES_FILETYPEMAP["tsp"] = ("application/dsptype");
            MIMETYPES_FILETYPEMAP["dxf"] = ("application/dxf");
            MIMETYPES_FILETYPEMAP["spl"] = ("application/futuresplash");
            MIMETYPES_FILETYPEMAP["gz"] = ("application/gzip");
            MIMETYPES_FILETYPEMAP["ptlk"] = ("application/listenup");
            MIMETYPES_FILETYPEMAP["hqx"] = ("application/mac-binhex40");
            MIMETYPES_FILETYPEMAP["mbd"] = ("application/mbedlet");
            // "mif" is assigned again further down and resolves to application/x-mif.
            MIMETYPES_FILETYPEMAP["mif"] = ("application/mif");
            MIMETYPES_FILETYPEMAP["xls"] = ("application/msexcel");
            MIMETYPES_FILETYPEMAP["xla"] = ("application/msexcel");
            MIMETYPES_FILETYPEMAP["hlp"] = ("application/mshelp");
            MIMETYPES_FILETYPEMAP["chm"] = ("application/mshelp");
            MIMETYPES_FILETYPEMAP["ppt"] = ("application/mspowerpoint");
            MIMETYPES_FILETYPEMAP["ppz"] = ("application/mspowerpoint");
            MIMETYPES_FILETYPEMAP["pps"] = ("application/mspowerpoint");
            MIMETYPES_FILETYPEMAP["pot"] = ("application/mspowerpoint");
            MIMETYPES_FILETYPEMAP["doc"] = ("application/msword");
            MIMETYPES_FILETYPEMAP["dot"] = ("application/msword");
            // "bin" is reassigned further down and resolves to application/x-macbinary; exe, com,
            // dll and class keep application/octet-stream.
            MIMETYPES_FILETYPEMAP["bin"] = ("application/octet-stream");
            MIMETYPES_FILETYPEMAP["exe"] = ("application/octet-stream");
            MIMETYPES_FILETYPEMAP["com"] = ("application/octet-stream");
            MIMETYPES_FILETYPEMAP["dll"] = ("application/octet-stream");
            MIMETYPES_FILETYPEMAP["class"] = ("application/octet-stream");
            MIMETYPES_FILETYPEMAP["oda"] = ("application/oda");
            MIMETYPES_FILETYPEMAP["pdf"] = ("application/pdf");
            MIMETYPES_FILETYPEMAP["ai"] = ("application/postscript");
            MIMETYPES_FILETYPEMAP["eps"] = ("application/postscript");
            MIMETYPES_FILETYPEMAP["ps"] = ("application/postscript");
            MIMETYPES_FILETYPEMAP["rtc"] = ("application/rtc");
            // "rtf" is reassigned further down and resolves to text/rtf.
            MIMETYPES_FILETYPEMAP["rtf"] = ("application/rtf");
            MIMETYPES_FILETYPEMAP["smp"] = ("application/studiom");
            MIMETYPES_FILETYPEMAP["tbk"] = ("application/toolbook");
            MIMETYPES_FILETYPEMAP["vmd"] = ("application/vocaltec-media-desc");
            MIMETYPES_FILETYPEMAP["vmf"] = ("application/vocaltec-media-file");
            // htm, html and shtml are overwritten later with text/html; only xhtml keeps
            // application/xhtml+xml.
            MIMETYPES_FILETYPEMAP["htm"] = ("application/xhtml+xml");
            MIMETYPES_FILETYPEMAP["html"] = ("application/xhtml+xml");
            MIMETYPES_FILETYPEMAP["shtml"] = ("application/xhtml+xml");
            MIMETYPES_FILETYPEMAP["xhtml"] = ("application/xhtml+xml");
            // Overwritten further down, so "xml" resolves to text/xml.
            MIMETYPES_FILETYPEMAP["xml"] = ("application/xml");
            MIMETYPES_FILETYPEMAP["bcpio"] = ("application/x-bcpio");
            MIMETYPES_FILETYPEMAP["z"] = ("application/x-compress");
            MIMETYPES_FILETYPEMAP["cpio"] = ("application/x-cpio");
            MIMETYPES_FILETYPEMAP["csh"] = ("application/x-csh");
            MIMETYPES_FILETYPEMAP["dcr"] = ("application/x-director");
            MIMETYPES_FILETYPEMAP["dir"] = ("application/x-director");
            MIMETYPES_FILETYPEMAP["dxr"] = ("application/x-director");
            MIMETYPES_FILETYPEMAP["dvi"] = ("application/x-dvi");
            MIMETYPES_FILETYPEMAP["evy"] = ("application/x-envoy");
            MIMETYPES_FILETYPEMAP["gtar"] = ("application/x-gtar");
            MIMETYPES_FILETYPEMAP["hdf"] = ("application/x-hdf");
            MIMETYPES_FILETYPEMAP["php"] = ("application/x-httpd-php");
            MIMETYPES_FILETYPEMAP["phtml"] = ("application/x-httpd-php");
            MIMETYPES_FILETYPEMAP["latex"] = ("application/x-latex");
            // Replaces the application/octet-stream entry above for the same key.
            MIMETYPES_FILETYPEMAP["bin"] = ("application/x-macbinary");
            MIMETYPES_FILETYPEMAP["mif"] = ("application/x-mif");
            MIMETYPES_FILETYPEMAP["nc"] = ("application/x-netcdf");
            MIMETYPES_FILETYPEMAP["cdf"] = ("application/x-netcdf");
            MIMETYPES_FILETYPEMAP["nsc"] = ("application/x-nschat");
            MIMETYPES_FILETYPEMAP["sh"] = ("application/x-sh");
            MIMETYPES_FILETYPEMAP["shar"] = ("application/x-shar");
            MIMETYPES_FILETYPEMAP["swf"] = ("application/x-shockwave-flash");
            MIMETYPES_FILETYPEMAP["cab"] = ("application/x-shockwave-flash");
            MIMETYPES_FILETYPEMAP["spr"] = ("application/x-sprite");
            MIMETYPES_FILETYPEMAP["sprite"] = ("application/x-sprite");
            MIMETYPES_FILETYPEMAP["sit"] = ("application/x-stuffit");
            MIMETYPES_FILETYPEMAP["sca"] = ("application/x-supercard");
            MIMETYPES_FILETYPEMAP["sv4cpio"] = ("application/x-sv4cpio");
            MIMETYPES_FILETYPEMAP["sv4crc"] = ("application/x-sv4crc");
            MIMETYPES_FILETYPEMAP["tar"] = ("application/x-tar");
            MIMETYPES_FILETYPEMAP["tcl"] = ("application/x-tcl");
            MIMETYPES_FILETYPEMAP["tex"] = ("application/x-tex");
            MIMETYPES_FILETYPEMAP["texinfo"] = ("application/x-texinfo");
            MIMETYPES_FILETYPEMAP["texi"] = ("application/x-texinfo");
            MIMETYPES_FILETYPEMAP["t"] = ("application/x-troff");
            MIMETYPES_FILETYPEMAP["tr"] = ("application/x-troff");
            MIMETYPES_FILETYPEMAP["roff"] = ("application/x-troff");
            MIMETYPES_FILETYPEMAP["man"] = ("application/x-troff-man");
            MIMETYPES_FILETYPEMAP["troff"] = ("application/x-troff-man");
            MIMETYPES_FILETYPEMAP["me"] = ("application/x-troff-me");
            MIMETYPES_FILETYPEMAP["ustar"] = ("application/x-troff-me");
            MIMETYPES_FILETYPEMAP["src"] = ("application/x-wais-source");
            MIMETYPES_FILETYPEMAP["zip"] = ("application/zip");
            // Repeats the line above with the same value, so the map does not change.
            MIMETYPES_FILETYPEMAP["zip"] = ("application/zip");
            MIMETYPES_FILETYPEMAP["au"] = ("audio/basic");
            MIMETYPES_FILETYPEMAP["snd"] = ("audio/basic");
            MIMETYPES_FILETYPEMAP["es"] = ("audio/echospeech");
            MIMETYPES_FILETYPEMAP["tsi"] = ("audio/tsplayer");
            MIMETYPES_FILETYPEMAP["vox"] = ("audio/voxware");
            MIMETYPES_FILETYPEMAP["aif"] = ("audio/x-aiff");
            MIMETYPES_FILETYPEMAP["aiff"] = ("audio/x-aiff");
            MIMETYPES_FILETYPEMAP["aifc"] = ("audio/x-aiff");
            MIMETYPES_FILETYPEMAP["dus"] = ("audio/x-dspeeh");
            MIMETYPES_FILETYPEMAP["cht"] = ("audio/x-dspeeh");
            MIMETYPES_FILETYPEMAP["mid"] = ("audio/x-midi");
            MIMETYPES_FILETYPEMAP["midi"] = ("audio/x-midi");
            MIMETYPES_FILETYPEMAP["mp2"] = ("audio/x-mpeg");
            MIMETYPES_FILETYPEMAP["ram"] = ("audio/x-pn-realaudio");
            MIMETYPES_FILETYPEMAP["ra"] = ("audio/x-pn-realaudio");
            MIMETYPES_FILETYPEMAP["rpm"] = ("ra");
            MIMETYPES_FILETYPEMAP["stream"] = ("audio/x-qt-stream");
            MIMETYPES_FILETYPEMAP["wav"] = ("audio/x-wav");
            MIMETYPES_FILETYPEMAP["dwf"] = ("drawing/x-dwf");
            MIMETYPES_FILETYPEMAP["cod"] = ("image/cis-cod");
            MIMETYPES_FILETYPEMAP["ras"] = ("image/cmu-raster");
            MIMETYPES_FILETYPEMAP["fif"] = ("image/fif");
            MIMETYPES_FILETYPEMAP["gif"] = ("image/gif");
            MIMETYPES_FILETYPEMAP["ief"] = ("image/ief");
            MIMETYPES_FILETYPEMAP["jpeg"] = ("image/jpeg");
            MIMETYPES_FILETYPEMAP["jpg"] = ("image/jpeg");
            MIMETYPES_FILETYPEMAP["jpe"] = ("image/jpeg");
            MIMETYPES_FILETYPEMAP["png"] = ("image/png");
            MIMETYPES_FILETYPEMAP["tiff"] = ("image/tiff");
            MIMETYPES_FILETYPEMAP["tif"] = ("image/tiff");
            MIMETYPES_FILETYPEMAP["mcf"] = ("image/vasa");
            MIMETYPES_FILETYPEMAP["wbmp"] = ("image/vnd.wap.wbmp");
            MIMETYPES_FILETYPEMAP["fh4"] = ("image/x-freehand");
            MIMETYPES_FILETYPEMAP["fh5"] = ("image/x-freehand");
            MIMETYPES_FILETYPEMAP["fhc"] = ("image/x-freehand");
            MIMETYPES_FILETYPEMAP["ico"] = ("image/x-icon");
            MIMETYPES_FILETYPEMAP["pnm"] = ("image/x-portable-anymap");
            MIMETYPES_FILETYPEMAP["pbm"] = ("image/x-portable-bitmap");
            MIMETYPES_FILETYPEMAP["pgm"] = ("image/x-portable-graymap");
            MIMETYPES_FILETYPEMAP["ppm"] = ("image/x-portable-pixmap");
            MIMETYPES_FILETYPEMAP["rgb"] = ("image/x-rgb");
            MIMETYPES_FILETYPEMAP["xwd"] = ("image/x-windowdump");
            MIMETYPES_FILETYPEMAP["xbm"] = ("image/x-xbitmap");
            // Same key and value as the line above, leaving the map unchanged.
            MIMETYPES_FILETYPEMAP["xbm"] = ("image/x-xbitmap");
            MIMETYPES_FILETYPEMAP["xpm"] = ("image/x-xpixmap");
            // "wrl" is reassigned by the last line of the table and resolves to x-world/x-vrml.
            MIMETYPES_FILETYPEMAP["wrl"] = ("model/vrml");
            MIMETYPES_FILETYPEMAP["csv"] = ("text/comma-separated-values");
            MIMETYPES_FILETYPEMAP["css"] = ("text/css");
            // These three replace the earlier application/xhtml+xml entries for the same keys.
            MIMETYPES_FILETYPEMAP["htm"] = ("text/html");
            MIMETYPES_FILETYPEMAP["html"] = ("text/html");
            MIMETYPES_FILETYPEMAP["shtml"] = ("text/html");
            MIMETYPES_FILETYPEMAP["js"] = ("text/javascript");
            MIMETYPES_FILETYPEMAP["txt"] = ("text/plain");
            MIMETYPES_FILETYPEMAP["rtx"] = ("text/richtext");
            MIMETYPES_FILETYPEMAP["rtf"] = ("text/rtf");
            MIMETYPES_FILETYPEMAP["tsv"] = ("text/tab-separated-values");
            MIMETYPES_FILETYPEMAP["wml"] = ("text/vnd.wap.wml");
            MIMETYPES_FILETYPEMAP["wmlc"] = ("application/vnd.wap.wmlc");
            MIMETYPES_FILETYPEMAP["wmls"] = ("text/vnd.wap.wmlscript");
            MIMETYPES_FILETYPEMAP["wmlsc"] = ("application/vnd.wap.wmlscriptc");
            // Replaces the earlier application/xml entry for "xml".
            MIMETYPES_FILETYPEMAP["xml"] = ("text/xml");
            MIMETYPES_FILETYPEMAP["etx"] = ("text/x-setext");
            MIMETYPES_FILETYPEMAP["sgm"] = ("text/x-sgml");
            MIMETYPES_FILETYPEMAP["sgml"] = ("text/x-sgml");
            MIMETYPES_FILETYPEMAP["talk"] = ("text/x-speech");
            MIMETYPES_FILETYPEMAP["spc"] = ("text/x-speech");
            MIMETYPES_FILETYPEMAP["mpeg"] = ("video/mpeg");
            MIMETYPES_FILETYPEMAP["mpg"] = ("video/mpeg");
            MIMETYPES_FILETYPEMAP["mpe"] = ("video/mpeg");
            MIMETYPES_FILETYPEMAP["qt"] = ("video/quicktime");
            MIMETYPES_FILETYPEMAP["mov"] = ("video/quicktime");
            MIMETYPES_FILETYPEMAP["viv"] = ("video/vnd.vivo");
            MIMETYPES_FILETYPEMAP["vivo"] = ("video/vnd.vivo");
            MIMETYPES_FILETYPEMAP["avi"] = ("video/x-msvideo");
            MIMETYPES_FILETYPEMAP["movie"] = ("video/x-sgi-movie");
            MIMETYPES_FILETYPEMAP["vts"] = ("workbook/formulaone");
            MIMETYPES_FILETYPEMAP["vtts"] = ("workbook/formulaone");
            MIMETYPES_FILETYPEMAP["3dmf"] = ("x-world/x-3dmf");
            MIMETYPES_FILETYPEMAP["3dm"] = ("x-world/x-3dmf");
            MIMETYPES_FILETYPEMAP["qd3d"] = ("x-world/x-3dmf");
            MIMETYPES_FILETYPEMAP["qd3"] = ("x-world/x-3dmf");
            // As the last assignment for "wrl", this value wins over model/vrml.
            MIMETYPES_FILETYPEMAP["wrl"] = ("x-world/x-vrml");
        }

        /// <summary>
        /// Takes the extension after the last dot and looks it up; a null fileName throws
        /// NullReferenceException on the first call made on it.
        /// </summary>
        public static string getMimeType(string fileName)
        {
            // The last dot is used, so "backup.tar.gz" yields "gz" and application/gzip.
            int dotPosition = fileName.LastIndexOf(".");
            string mime;

            // Needs a dot with at least one character after it: "README" has no dot and "notes."
            // ends with one, so both take the fallback.
            if (dotPosition > -1 && fileName.Length > (dotPosition + 1))
            {
                // Everything after the last dot counts, path separators included: "dir.v2/file"
                // gives "v2/file", which is no key; a leading dot as in ".png" still yields "png".
                string fileExtension = fileName.Substring(dotPosition + 1);

                // Unknown extensions get the same fallback as names without an extension.
                if (!MIMETYPES_FILETYPEMAP.TryGetValue(fileExtension, out mime))
                {
                    mime = "application/octet-stream";
                }
            }
            else
            {
                // Reached for names without a dot or with a dot as the final character.
                mime = "application/octet-stream";
            }
            return mime;
        }
    }
}
