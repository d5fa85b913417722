/*
 * Tests Service1's node read and update against the Firebird table cl_t_node, along with Node's
 * UpdateSQL text and the data context's row mapping. Seed puts a row with fixed values under an
 * id. Read fetches it back through Service1.ObtenirNode and deserializes the JSON into a Node.
 * Each test seeds its own id, so edits made by one test never reach the rows another test reads.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Web.Script.Serialization;
using FirebirdSql.Data.FirebirdClient;
using Xunit;

namespace NETSanea.Tests
{
    // Runs against the Firebird server and database that setup.sh prepares.
    public class FirebirdTests
    {
        static readonly string Cs = ConfigurationManager.ConnectionStrings["Sanejament"].ConnectionString;

        static void Seed(string id)
        {
            using (var conn = new FbConnection(Cs))
            {
                conn.Open();
                // Deleting first means a rerun starts from one row with the seeded values, not one
                // left edited by ActualitzaNode or a second copy.
                var delete = new FbCommand("delete from cl_t_node where id_node = @id", conn);
                delete.Parameters.AddWithValue("@id", id);
                delete.ExecuteNonQuery();
                var insert = new FbCommand("insert into cl_t_node (id_node, node_fun, data_rev, carrer, xgraf, obs, dim1) values (@id, 'POU', @rev, 12, 431000.5, 'vell', 1.25)", conn);
                insert.Parameters.AddWithValue("@id", id);
                insert.Parameters.AddWithValue("@rev", new DateTime(2024, 5, 6, 7, 8, 9));
                insert.ExecuteNonQuery();
            }
        }

        static Node Read(string id)
        {
            return new JavaScriptSerializer().Deserialize<Node>(new Service1().ObtenirNode(id));
        }

        [Fact]
        public void ObtenirNodeAnswersTheRowAsJson()
        {
            Seed("T-READ");
            Node node = Read("T-READ");
            Assert.Equal("POU", node.Node_fun);
            // JavaScriptSerializer gives back dates as UTC, so ToLocalTime turns the value back
            // into the local wall time that was inserted.
            Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9), node.Data_rev.ToLocalTime());
            Assert.Equal(12, node.Carrer);
            // 431000.5 needs 19 integer bits and one fraction bit, which fits a float's 24-bit
            // mantissa, so exact equality holds.
            Assert.Equal(431000.5f, node.Xgraf);
            Assert.Equal(1.25, node.Dim1);
            // Seed leaves tapa_sec NULL, so a NULL column must come through as null.
            Assert.Null(node.Tapa_sec);
        }

        [Fact]
        public void ObtenirNodeOnAnUnknownIdAnswersNoTrobat()
        {
            // An unknown id gives back this literal text, not JSON.
            Assert.Equal("No trobat", new Service1().ObtenirNode("T-NONE"));
        }

        [Fact]
        public void ActualitzaNodeWritesTheEditedJson()
        {
            Seed("T-UPD");
            var service = new Service1();
            Node node = Read("T-UPD");
            node.Obs = "pou d'obra";
            node.Node_prof = 2.5f;
            Assert.True(service.ActualitzaNode(new JavaScriptSerializer().Serialize(node)));
            node = Read("T-UPD");
            Assert.Equal("pou d'obra", node.Obs);
            Assert.Equal(2.5f, node.Node_prof);
            // Carrer was not edited, so its unchanged value shows the update writes the other
            // fields back as they were.
            Assert.Equal(12, node.Carrer);
        }

        [Fact]
        public void ActualitzaNodeAnswersFalseWhenTheDatabaseRefuses()
        {
            Seed("T-LONG");
            Node node = Read("T-LONG");
            // The test expects the database to refuse a 300-character Obs, ActualitzaNode to
            // return false instead of throwing, and the row to keep its seeded "vell".
            node.Obs = new string('x', 300);
            Assert.False(new Service1().ActualitzaNode(new JavaScriptSerializer().Serialize(node)));
            Assert.Equal("vell", Read("T-LONG").Obs);
        }

        [Fact]
        public void UpdateSqlKeepsDecimalPointsUnderACommaCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // ca-ES writes 2.5 as "2,5", so the checks below pass only if UpdateSQL formats
            // numbers without regard to culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ca-ES");
            try
            {
                string sql = new Node { Id_node = "N", Node_prof = 2.5f, Dim1 = 0.75 }.UpdateSQL();
                Assert.Contains("node_prof=2.5,", sql);
                Assert.Contains("dim1=0.75,", sql);
            }
            finally
            {
                // The old culture is restored so later tests on this thread are not affected.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void DataContextMapsRowsOntoNode()
        {
            Seed("T-LINQ");
            using (var conn = new FbConnection(Cs))
            {
                // Single fails on zero or several rows, and only three columns are selected, so
                // Node must map from a partial column set.
                Node node = new DataClasses1DataContext(conn)
                    .ExecuteQuery<Node>("select id_node, node_fun, obs from cl_t_node where id_node = {0}", "T-LINQ").Single();
                Assert.Equal("POU", node.Node_fun);
                Assert.Equal("vell", node.Obs);
            }
        }
    }
}
