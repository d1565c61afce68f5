/*
 * This test runs the setup program a second time on a database with no sample data. Before the
 * rerun it changes one parameter value. It then checks that the fields, valid values, tables,
 * objects, parameters and the extension each exist only once, and that the changed value survives.
 */
using System;
using Fensanix.Sbo.Garratec.NorbeLix.Generators.IncomingPaymentGenerators;
using Xunit;

namespace Fensanix.Sbo.Garratec.NorbeLix.Tests
{
    public class SetupTests
    {
        [Fact]
        public void SetupRunTwiceLeavesEverythingOnceAndKeepsAParameterValue()
        {
            using (var db = new CompanyDatabase(loadSample: false))
            {
                db.Execute("UPDATE TORDENIA_EXPA SET Value = 'contract-42' WHERE Code = 'EN/LP-UN'");
                db.RunSetup();

                Assert.Equal("'D'", db.Scalar("SELECT dflt_value FROM pragma_table_info('OSHP') WHERE name = 'U_TORDENIA_EN_LABL'"));
                // The three valid values appear once each after two runs.
                Assert.Equal("D DPD,B BPost,L La Poste", db.Scalar("SELECT group_concat(FldValue || ' ' || Descr) FROM UFD1 WHERE TableID = 'OSHP' AND FieldID = 'U_TORDENIA_EN_LABL'"));
                Assert.Equal("8", db.Scalar("SELECT COUNT(*) FROM TORDENIA_EXPA WHERE Code LIKE 'EN/%' AND GroupCode = 'PACKTCPS' AND Convertor = 'CONVSTR'"));
                Assert.Equal("contract-42", db.Scalar("SELECT Value FROM TORDENIA_EXPA WHERE Code = 'EN/LP-UN'"));
                Assert.Equal("PDFCreator LPDPR", db.Scalar("SELECT Value || ' ' || ShortCode FROM TORDENIA_EXPA WHERE Code = 'EN/LPDPR'"));
                Assert.Equal("A 20", db.Scalar("SELECT TypeID || ' ' || EditSize FROM CUFD WHERE TableID = 'OINV' AND AliasID = 'U_TORDENIA_ENNA_SBCD'"));
                Assert.Equal("1", db.Scalar("SELECT COUNT(*) FROM pragma_table_info('OINV') WHERE name = 'U_TORDENIA_ENNA_SBCD'"));
                // Code and Name come from the table itself, and the other three columns are user
                // fields added to it.
                Assert.Equal("Code,Name,U_StartRange,U_EndRange,U_CurrentValue", db.Scalar("SELECT group_concat(name) FROM pragma_table_info('@TORDENIA_ENNA_SBSR')"));
                Assert.Equal("Code,Name", db.Scalar("SELECT group_concat(name) FROM pragma_table_info('@TORDENIA_EN_CN23')"));
                Assert.Equal("@TORDENIA_ENNA_SBSR,@TORDENIA_EN_CN23", db.Scalar("SELECT group_concat(TableName) FROM OUDO"));
                // The counts are 2 user tables, 5 user fields, 3 valid values and 7 form columns,
                // so rerunning the setup adds no duplicates.
                Assert.Equal("2 5 3 7", db.Scalar("SELECT (SELECT COUNT(*) FROM OUTB) || ' ' || (SELECT COUNT(*) FROM CUFD) || ' ' || (SELECT COUNT(*) FROM UFD1) || ' ' || (SELECT COUNT(*) FROM UDO1)"));
                Assert.Equal("1 IPAY_G", db.Scalar("SELECT COUNT(*) || ' ' || MAX(ExtTypeCode) FROM TORDENIA_EXTN WHERE Code = 'ENNA_IPG'"));
                // The stored Type must be a name that Type.GetType resolves to the generator class
                // from this assembly.
                Assert.Equal(typeof(IncomingPaymentNorbeLixGenerator), Type.GetType(db.Scalar("SELECT Type FROM TORDENIA_EXTN")));
            }
        }
    }
}
