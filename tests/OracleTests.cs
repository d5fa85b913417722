/*
 * Tests Service1's Oracle queries, which the OracleClient classes shown pass to SQLite on
 * MAXIMOPROGRESS.db in the current directory. Execute opens its own connection to that file to
 * prepare rows, and then each test calls Service1 and checks the JSON it returns.
 */
using System;
using System.Linq;
using System.Web.Script.Serialization;
using Mono.Data.Sqlite;
using Xunit;

namespace NETSanea.Tests
{
    // Runs against tests/bin/MAXIMOPROGRESS.db, which test.sh creates where the Oracle stand-in looks.
    public class OracleTests
    {
        static void Execute(string sql, params object[] values)
        {
            using (var conn = new SqliteConnection("Data Source=MAXIMOPROGRESS.db"))
            {
                conn.Open();
                var command = new SqliteCommand(sql, conn);
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                command.ExecuteNonQuery();
            }
        }

        [Fact]
        public void ObtenirNodesAnswersCharacteristicSixWithTheNodesPosition()
        {
            Execute("delete from cl_t_node where id_node = @p0", "T-9");
            Execute("delete from cl_t_dades_element where ele_id_element in (@p0, @p1)", "T-9", "T-10");
            Execute("insert into cl_t_node (id_node, xgraf, ygraf) values (@p0, 431000.5, 4581000.5)", "T-9");
            // The expected answer keeps only characteristic 6, and its Id_node is the element's
            // value "POU-T9", not the node id "T-9".
            Execute("insert into cl_t_dades_element values (@p0, 6, 'POU-T9'), (@p0, 7, 'ALTRE-T9')", "T-9");
            Execute("insert into cl_t_dades_element values (@p0, 6, 'POU-T10')", "T-10"); // no node row

            Node_UTM[] nodes = new JavaScriptSerializer().Deserialize<Node_UTM[]>(new Service1().ObtenirNodes());

            Node_UTM node = nodes.Single(n => n.Id_node == "POU-T9");
            Assert.Equal(431000.5f, node.Xgraf);
            Assert.Equal(4581000.5f, node.Ygraf);
            Assert.DoesNotContain(nodes, n => n.Id_node == "ALTRE-T9");
            // "POU-T10" has no node row, yet the test expects it to be listed, so element rows
            // without a matching node must still appear.
            Assert.Contains(nodes, n => n.Id_node == "POU-T10");
        }

        [Fact]
        public void EachCatalogueAnswersTheIdsOfItsTable()
        {
            var service = new Service1();
            var catalogues = new Tuple<Func<string>, string, string>[]
            {
                Tuple.Create<Func<string>, string, string>(service.ObtenirCatPouConservacio, "cat_pou_conservacio", "Id_cons"),
                Tuple.Create<Func<string>, string, string>(service.ObtenirCatPouGraonsMaterial, "cat_pou_graons_material", "Id_gmat"),
                Tuple.Create<Func<string>, string, string>(service.ObtenirCatPouMaterial, "cat_pou_material", "Id_pmat"),
                Tuple.Create<Func<string>, string, string>(service.ObtenirCatPouPracticable, "cat_pou_practicable", "Id_pprac"),
                Tuple.Create<Func<string>, string, string>(service.ObtenirCatPouSeccio, "cat_pou_seccio", "Id_psec"),
                Tuple.Create<Func<string>, string, string>(service.ObtenirCatPouTapaMaterial, "cat_pou_tapa_material", "Id_mat"),
                Tuple.Create<Func<string>, string, string>(service.ObtenirCatPouTapaSeccio, "cat_pou_tapa_seccio", "Id_tsec"),
                Tuple.Create<Func<string>, string, string>(service.ObtenirCatPouTapaSituacio, "cat_pou_tapa_situacio", "Id_tsit"),
                Tuple.Create<Func<string>, string, string>(service.ObtenirCatPouTapaTipus, "cat_pou_tapa_tipus", "Id_ttip"),
            };
            foreach (var catalogue in catalogues)
            {
                string id = "T-" + catalogue.Item2;
                // "insert or ignore" skips the insert instead of failing when the id clashes with
                // a row already present from an earlier run.
                Execute("insert or ignore into " + catalogue.Item2 + " values (@p0)", id);
                // For cat_pou_seccio, the output must contain {"Id_psec":"T-cat_pou_seccio"}, so
                // each entry must serialize as an object holding only its id property.
                Assert.Contains("{\"" + catalogue.Item3 + "\":\"" + id + "\"}", catalogue.Item1());
            }
        }
    }
}
