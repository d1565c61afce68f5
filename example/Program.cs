// Does the host add-on's part for the extension's hosted classes, one command a job:
//   labeltype <stored code> <carrier>
//   pay <CompanyDB> <DocEntry> [<base type>]
//   print <CompanyDB> <DocEntry>
//   label <CompanyDB> <DocNum> <user> <password>
using System;
using System.Reflection;
using System.Xml.Serialization;
using ColissimoSimpleLabelSolution.SimpleLabelSolution;
using Fensanix.Foundation.Data.Sbo;
using Fensanix.Foundation.Data.Sbo.Providers;
using Fensanix.Foundation.Diagnostics;
using Fensanix.Sbo.Garratec.Data.BusinessObjects;
using Fensanix.Sbo.Garratec.Data.Generators.IncomingPaymentGenerators;
using Fensanix.Sbo.Garratec.Data.Providers;
using Fensanix.Sbo.Garratec.NorbeLix;
using Fensanix.Sbo.Garratec.NorbeLix.BusinessObjects;
using Fensanix.Sbo.Garratec.NorbeLix.Extensions;
using SAPbobsCOM;

namespace Example
{
    /// <summary>
    /// Each command is one static method. Main parses the arguments for it and, for every command
    /// except labeltype, opens the company database first.
    /// </summary>
    class Program
    {
        /// <summary>
        /// Returns 0 when a command has run and 2 for too few arguments or an unknown command. A
        /// badly formed number or carrier throws instead of returning.
        /// </summary>
        static int Main(string[] args)
        {
            // This test comes before the length test because labeltype needs no database.
            // Enum.Parse accepts a member name, case-sensitively, or a number, and throws on
            // anything else. Given any other number of arguments, labeltype falls through, the
            // database is opened, and it is then treated as an unknown command.
            if (args.Length == 3 && args[0] == "labeltype")
                return LabelType(args[1], (TordeniaShippingTypeLabelType)Enum.Parse(typeof(TordeniaShippingTypeLabelType), args[2]));
            if (args.Length < 3)
            {
                Console.Error.WriteLine("usage: labeltype <code> <carrier> | pay <CompanyDB> <DocEntry> [<base type>] | print <CompanyDB> <DocEntry> | label <CompanyDB> <DocNum> <user> <password>");
                return 2;
            }

            // Only the database name goes into the connection string. The connection is disposed
            // when a case returns, so each command must finish its work inside this block.
            using (var conn = new SboConnection("CompanyDB=" + args[1]))
            {
                conn.Open();
                switch (args[0])
                {
                    case "pay":
                        // Without a fourth argument the base type is "13", the value of
                        // SboInvoiceType.it_Invoice. For example, "pay Demo 42" calls Pay with
                        // DocEntry 42 and "13".
                        return Pay(conn, int.Parse(args[2]), args.Length > 3 ? args[3] : "13");
                    case "print":
                        return Print(conn, int.Parse(args[2]));
                    case "label":
                        // The DocNum, user and password are passed on as text, unparsed. With
                        // fewer than five arguments, args[4] throws IndexOutOfRangeException.
                        var request = new QueryHelper().GenerateRequest(args[2], args[3], args[4], LogProvider.GetLogger(typeof(Program)), conn);
                        // The request is written as XML to standard output, while the logger
                        // writes to standard error, so the two outputs stay apart.
                        new XmlSerializer(typeof(generateLabelGenerateLabelRequest)).Serialize(Console.Out, request);
                        Console.WriteLine();
                        return 0;
                }
            }
            // Reached by any first word other than pay, print or label.
            return 2;
        }

        /// <summary>
        /// Wraps an ERP shipping type holding the code, as the host does: the constructor is
        /// protected internal, so it is called by reflection.
        /// </summary>
        private static int LabelType(string storedCode, TordeniaShippingTypeLabelType carrier)
        {
            var erpShippingType = new ShippingTypes();
            // Seeds the user field with the code given on the command line.
            erpShippingType["U_TORDENIA_EN_LABL"] = storedCode;
            // With BindingFlags.NonPublic, CreateInstance finds a non-public constructor that
            // takes this object. When no constructor matches, it throws MissingMethodException.
            var shippingType = (TordeniaShippingTypeEN)Activator.CreateInstance(typeof(TordeniaShippingTypeEN),
                BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { erpShippingType }, null);

            // Prints the carrier read from the seeded code. After the carrier from the command
            // line is set, it prints the field again, showing the code that carrier is stored as.
            Console.WriteLine(shippingType.LabelType);
            shippingType.LabelType = carrier;
            Console.WriteLine(erpShippingType["U_TORDENIA_EN_LABL"]);
            return 0;
        }

        /// <summary>
        /// Loads extension ENNA_IPG, creates its stored type, sets its Connection and asks it for
        /// the payment of the invoice.
        /// </summary>
        private static int Pay(SboConnection conn, int docEntry, string baseType)
        {
            // GetBO gives null when no ENNA_IPG row exists, and reading its Type on the next line
            // then throws NullReferenceException.
            TordeniaExtension extension = new TordeniaExtensionProvider(conn).GetBO("ENNA_IPG");
            // Passing true makes GetType throw when the stored name does not load. CreateInstance
            // needs a public parameterless constructor, and the cast throws if the type is not an
            // IIncomingPaymentGenerator.
            var generator = (IIncomingPaymentGenerator)Activator.CreateInstance(Type.GetType(extension.Type, true));
            ((SboProvider)generator).Connection = conn;

            // Parameters and base line are passed as null, so the generator has only the DocEntry
            // and the base type to work from.
            int? key = generator.AddIncomingPayment(null, docEntry, null, baseType);
            Console.WriteLine(key.HasValue ? "Incoming payment added: " + key : "No payment was added.");
            // Returns 0 whether or not a payment was added.
            return 0;
        }

        private static int Print(SboConnection conn, int docEntry)
        {
            // All three filters get the same event, DocEntry and connection. Each result is
            // printed under its class name, so their answers for one invoice can be compared.
            var eventType = TordeniaPrintReportEventType.InvoiceCreated;
            Console.WriteLine("PrintReportFilterBelgiumInvoice: " + PrintReportFilterBelgiumInvoice.PrintReport(eventType, docEntry, conn));
            Console.WriteLine("PrintReportFilterFranceRembours: " + PrintReportFilterFranceRembours.PrintReport(eventType, docEntry, conn));
            Console.WriteLine("PrintReportFilterGeneralInvoice: " + PrintReportFilterGeneralInvoice.PrintReport(eventType, docEntry, conn));
            return 0;
        }
    }
}
