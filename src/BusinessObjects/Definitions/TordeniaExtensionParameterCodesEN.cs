/*
 * Eight-character keys, each prefixed with "EN/", for the extension parameters that hold the DPD
 * and LaPoste output directories, the BPost file path and printer, the LaPoste web service user
 * and password, and the LaPoste label and document printers.
 */
namespace Fensanix.Sbo.Garratec.NorbeLix.BusinessObjects.Definitions
{
    public class TordeniaExtensionParameterCodesEN
    {
        public const string DPD_OUT_DIR = "EN/DPDOD";
        public const string LAPOSTE_OUT_DIR = "EN/LP-OD";
        public const string BPOST_FILE_PATH = "EN/BP-FP";
        public const string BPOST_PRINTER = "EN/BP-PR";
        public const string LAPOSTE_WEBSERVICE_USER = "EN/LP-UN";
        public const string LAPOSTE_WEBSERVICE_PASSWORD = "EN/LP-PW";
        public const string LAPOSTE_LABEL_PRINTER = "EN/LPLPR";
        public const string LAPOSTE_DOCUMENT_PRINTER = "EN/LPDPR";
    }
}
