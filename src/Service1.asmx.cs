/*
 * Exposes ASMX web methods that read and write records for nodes and their lookup catalogs,
 * returning results as JSON text built with JavaScriptSerializer. Two stores are used: the Oracle
 * connection string "MAXIMOPROGRESS" supplies the node coordinate list and every catalog, while
 * the Firebird connection string "Sanejament" supplies the full single-node read and the update.
 * Each method opens its own connection, runs one command, maps rows into objects, serializes them,
 * then closes the reader before the connection. No fields are shared between calls. ActualitzaNode
 * is the inverse of ObtenirNode: it takes a JSON object, deserializes it into a Node and runs the
 * SQL that Node.UpdateSQL builds.
 */
using System.Data.SqlClient;
using System.Web.Services;
using System.Collections;
using System;
using System.Data.OracleClient;
using System.Web.Script.Serialization;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using FirebirdSql.Data.FirebirdClient;

namespace NETSanea
{
    /// <summary>
    /// Descripción breve de Service1
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class Service1 : System.Web.Services.WebService
    {
        /// <summary>
        /// Returns a JSON array with one Node_UTM per matching row. Because of the right join, a
        /// row of cl_t_dades_element with car_id_caracteristica 6 appears even when no node matches
        /// it; XGRAF and YGRAF are then null, so the object keeps its default coordinates. An empty
        /// result gives "[]".
        /// </summary>
        [WebMethod]
        public string ObtenirNodes()
        {
            string response = "OK";
            ArrayList nodes = new ArrayList();

            // The connection string is looked up on every call, so a change to the configured
            // "MAXIMOPROGRESS" entry takes effect on the next request.
            string oracleconnstring = ConfigurationManager.ConnectionStrings["MAXIMOPROGRESS"].ConnectionString;
            OracleConnection OraConn = new OracleConnection(oracleconnstring);
            OraConn.Open();

            
            // Oracle returns unquoted column names in upper case, which is why the reader below
            // looks up "VALOR", "XGRAF" and "YGRAF".
            OracleCommand comOracle = new OracleCommand("select n.id_node, n.xgraf, n.ygraf, de.valor  from cl_t_node n right join cl_t_dades_element de on de.ele_id_element=n.id_node  where de.car_id_caracteristica=6");
            comOracle.Connection = OraConn;

            OracleDataReader reader = comOracle.ExecuteReader();

            Node_UTM node;

            while (reader.Read())
            {
                node = new Node_UTM();

                // The identifier sent to the client is the element's VALOR value, not n.id_node.
                // VALOR has no DBNull check, so each selected row must carry a value there.
                node.Id_node = reader.GetString(reader.GetOrdinal("VALOR"));
                // Each coordinate is copied only when it is not DBNull. GetFloat needs a column
                // type that the provider can return as a float.
                if (!reader.IsDBNull(reader.GetOrdinal("XGRAF"))) { node.Xgraf = reader.GetFloat(reader.GetOrdinal("XGRAF")); }
                if (!reader.IsDBNull(reader.GetOrdinal("YGRAF"))) { node.Ygraf = reader.GetFloat(reader.GetOrdinal("YGRAF")); }

                nodes.Add(node);
            }

            // Serializing the ArrayList yields a JSON array of objects whose keys are the Node_UTM
            // property names.
            JavaScriptSerializer jscript = new JavaScriptSerializer();
            response = jscript.Serialize(nodes);



            // The reader is closed before its connection, the same order every method here uses.
            reader.Close();
            OraConn.Close();

            return response;
        }

        /// <summary>
        /// Looks up one node by id in the Firebird store and returns it as a JSON object, or the
        /// literal text "No trobat" when no row matches. Callers must test for that text before
        /// they parse the result.
        /// </summary>
        [WebMethod]
        public string ObtenirNode(String id_Node)
        {
            string response;
            string cs = ConfigurationManager.ConnectionStrings["Sanejament"].ConnectionString;
            FbConnection conn = new FbConnection(cs);
            conn.Open();

            
            FbCommand com = new FbCommand("Select * From cl_t_Node where id_node=@id_node", conn);
            // The id is bound as a parameter. A null id is sent as DBNull, and because "id_node =
            // NULL" is never true in SQL, that call always ends in "No trobat".
            com.Parameters.AddWithValue("@id_node", (object)id_Node ?? DBNull.Value);


            FbDataReader reader = com.ExecuteReader();

            Node node;

            // Only the first row is read, so if several rows share the id, the rest are ignored.
            if (reader.Read())
            {
                node = new Node();

                // ID_NODE and NODE_FUN are read without a DBNull check, so every row must carry
                // both. Every column below is guarded and leaves its Node property at its default
                // when null.
                node.Id_node = reader.GetString(reader.GetOrdinal("ID_NODE"));
                node.Node_fun = reader.GetString(reader.GetOrdinal("NODE_FUN")); 
                // Dates are read with GetDateTime. Each typed getter here (GetDateTime, GetInt16,
                // GetFloat, GetString, GetDouble) must match the stored column type, or the read
                // throws.
                if (!reader.IsDBNull(reader.GetOrdinal("DATA_REV"))) { node.Data_rev = reader.GetDateTime(reader.GetOrdinal("DATA_REV")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("DATA_ALTA"))) { node.Data_alta = reader.GetDateTime(reader.GetOrdinal("DATA_ALTA")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("DATA_XYZ"))) { node.Data_xyz = reader.GetDateTime(reader.GetOrdinal("DATA_XYZ")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("DATA_BAIXA"))) { node.Data_baixa = reader.GetDateTime(reader.GetOrdinal("DATA_BAIXA")); } 
                // Flag and code columns such as CARRER are read as 16-bit integers with GetInt16.
                if (!reader.IsDBNull(reader.GetOrdinal("CARRER"))) { node.Carrer = reader.GetInt16(reader.GetOrdinal("CARRER")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("XTAPA"))) { node.Xtapa = reader.GetFloat(reader.GetOrdinal("XTAPA")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("YTAPA"))) { node.Ytapa = reader.GetFloat(reader.GetOrdinal("YTAPA")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("ZTAPA"))) { node.Ztapa = reader.GetFloat(reader.GetOrdinal("ZTAPA")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("XGRAF"))) { node.Xgraf = reader.GetFloat(reader.GetOrdinal("XGRAF")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("YGRAF"))) { node.Ygraf = reader.GetFloat(reader.GetOrdinal("YGRAF")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("TAPA_SEC"))) { node.Tapa_sec = reader.GetString(reader.GetOrdinal("TAPA_SEC")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("TAPA_MAT"))) { node.Tapa_mat = reader.GetString(reader.GetOrdinal("TAPA_MAT")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("TAPA_ART"))) { node.Tapa_art = reader.GetInt16(reader.GetOrdinal("TAPA_ART")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("TAPA_EST"))) { node.Tapa_est = reader.GetString(reader.GetOrdinal("TAPA_EST")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("TAPA_DIM"))) { node.Tapa_dim = reader.GetString(reader.GetOrdinal("TAPA_DIM")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("TAPA_SIT"))) { node.Tapa_sit = reader.GetString(reader.GetOrdinal("TAPA_SIT")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("TAPA_HOM"))) { node.Tapa_hom = reader.GetInt16(reader.GetOrdinal("TAPA_HOM")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("TAPA_BLO"))) { node.Tapa_blo = reader.GetInt16(reader.GetOrdinal("TAPA_BLO")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("TAPA_CAN"))) { node.Tapa_can = reader.GetInt16(reader.GetOrdinal("TAPA_CAN")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("NODE_PROF"))) { node.Node_prof = reader.GetFloat(reader.GetOrdinal("NODE_PROF")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("SORRER_ALT"))) { node.Sorrer_alt = reader.GetFloat(reader.GetOrdinal("SORRER_ALT")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("SOLERA_COTA"))) { node.Solera_cota = reader.GetFloat(reader.GetOrdinal("SOLERA_COTA")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("GRAONS_NUM"))) { node.Graons_num = reader.GetInt16(reader.GetOrdinal("GRAONS_NUM")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("GRAONS_MAT"))) { node.Graons_mat = reader.GetString(reader.GetOrdinal("GRAONS_MAT")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("SOLERA_CANAL"))) { node.Solera_canal = reader.GetInt16(reader.GetOrdinal("SOLERA_CANAL")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("POU_SEC"))) { node.Pou_sec = reader.GetString(reader.GetOrdinal("POU_SEC")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("POU_DIM"))) { node.Pou_dim = reader.GetString(reader.GetOrdinal("POU_DIM")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("POU_CON"))) { node.Pou_con = reader.GetString(reader.GetOrdinal("POU_CON")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("POU_MAT"))) { node.Pou_mat = reader.GetString(reader.GetOrdinal("POU_MAT")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("POU_PRA"))) { node.Pou_pra = reader.GetString(reader.GetOrdinal("POU_PRA")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("EMBOC"))) { node.Emboc = reader.GetInt16(reader.GetOrdinal("EMBOC")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("CONCA"))) { node.Conca = reader.GetInt16(reader.GetOrdinal("CONCA")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("ESTAT"))) { node.Estat = reader.GetString(reader.GetOrdinal("ESTAT")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("EXPEDIENT"))) { node.Expedient = reader.GetString(reader.GetOrdinal("EXPEDIENT")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("EXPBAIXA"))) { node.Expbaixa = reader.GetString(reader.GetOrdinal("EXPBAIXA")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("DUBTOS"))) { node.Dubtos = reader.GetInt16(reader.GetOrdinal("DUBTOS")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("CONFIRMAT"))) { node.Confirmat = reader.GetInt16(reader.GetOrdinal("CONFIRMAT")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("OBS"))) { node.Obs = reader.GetString(reader.GetOrdinal("OBS")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("X_ETIQUETA"))) { node.X_etiqueta = reader.GetFloat(reader.GetOrdinal("X_ETIQUETA")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("Y_ETIQUETA"))) { node.Y_etiqueta = reader.GetFloat(reader.GetOrdinal("Y_ETIQUETA")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("ESCUT_AJUNT"))) { node.Escut_ajunt = reader.GetInt16(reader.GetOrdinal("ESCUT_AJUNT")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("TAPA_FGOMA"))) { node.Tapa_fgoma = reader.GetInt16(reader.GetOrdinal("TAPA_FGOMA")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("XARXA_SEP"))) { node.Xarxa_sep = reader.GetInt16(reader.GetOrdinal("XARXA_SEP")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("SEDIMENTS"))) { node.Sediments = reader.GetInt16(reader.GetOrdinal("SEDIMENTS")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("TAPA_REVISAR"))) { node.Tapa_revisar = reader.GetInt16(reader.GetOrdinal("TAPA_REVISAR")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("POU_REVISAR"))) { node.Pou_revisar = reader.GetInt16(reader.GetOrdinal("POU_REVISAR")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("GRAONS_TE"))) { node.Graons_te = reader.GetInt16(reader.GetOrdinal("GRAONS_TE")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("USUARI_REVISIO"))) { node.Usuari_revisio = reader.GetString(reader.GetOrdinal("USUARI_REVISIO")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("DATA_ELIMINACIO"))) { node.Data_eliminacio = reader.GetDateTime(reader.GetOrdinal("DATA_ELIMINACIO")); } 
                // The four dimension columns use GetDouble, unlike the other measurements, which
                // use GetFloat, so their properties hold double precision.
                if (!reader.IsDBNull(reader.GetOrdinal("DIM1"))) { node.Dim1 = reader.GetDouble(reader.GetOrdinal("DIM1")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("DIM2"))) { node.Dim2 = reader.GetDouble(reader.GetOrdinal("DIM2")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("DIM1POU"))) { node.Dim1pou = reader.GetDouble(reader.GetOrdinal("DIM1POU")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("DIM2POU"))) { node.Dim2pou = reader.GetDouble(reader.GetOrdinal("DIM2POU")); } 
                if (!reader.IsDBNull(reader.GetOrdinal("TRASPASSAT"))) { node.Traspassat = reader.GetInt16(reader.GetOrdinal("TRASPASSAT")); } 

                // Serialization happens inside the found branch, so a JSON object is returned only
                // for a row that was read.
                JavaScriptSerializer jscript = new JavaScriptSerializer();
                response = jscript.Serialize(node);
            }
            else
            {
                response = "No trobat";
            }
            // This is reached on both branches, so the reader and connection are closed whether or
            // not the node was found.
            reader.Close();
            conn.Close();

            return response;

        }

        /// <summary>
        /// Applies a client-edited node to the Firebird store and reports whether the statement
        /// ran. The JSON is expected to have the same shape ObtenirNode produces, because it is
        /// deserialized into the same Node type.
        /// </summary>
        [WebMethod]
        public Boolean ActualitzaNode(String node_json)
        {
            Boolean response;

            JavaScriptSerializer jscript = new JavaScriptSerializer();

            // Deserialization, the configuration lookup and opening the connection all happen
            // outside the try block. A failure at any of those steps propagates to the web service
            // caller instead of returning false.
            Node node = jscript.Deserialize<Node>(node_json);

            string cs = ConfigurationManager.ConnectionStrings["Sanejament"].ConnectionString;
            FbConnection conn = new FbConnection(cs);
            conn.Open();

            // The whole statement text comes from node.UpdateSQL(), and no parameters are attached
            // to the command.
            FbCommand com = new FbCommand(node.UpdateSQL(),conn);

            try
            {
                // The affected-row count is discarded, so true means only that no exception was
                // raised. For example, an update whose id matches no row still returns true.
                com.ExecuteNonQuery();
                response = true;
            }
            catch (Exception)
            {
                // Any exception raised while the statement runs is absorbed here and reported as
                // false, with no detail kept.
                response = false;
            }

            // The close follows the try/catch, so the connection is released after both a
            // successful and a failed execution.
            conn.Close();

            return response;

        }

        /// <summary>
        /// Returns the rows of cat_pou_conservacio as a JSON array with one object per row. Only
        /// ID_CONS is mapped, so any other property of CatPouConservacio is serialized at its
        /// default. An empty table gives "[]".
        /// </summary>
        [WebMethod]
        public string ObtenirCatPouConservacio()
        {
            // The initial "OK" is always replaced by the serialized array before the method
            // returns.
            string response = "OK";
            ArrayList nodes = new ArrayList();

            string oracleconnstring = ConfigurationManager.ConnectionStrings["MAXIMOPROGRESS"].ConnectionString;
            OracleConnection OraConn = new OracleConnection(oracleconnstring);
            OraConn.Open();

            OracleCommand comOracle = new OracleCommand("select * from cat_pou_conservacio");
            comOracle.Connection = OraConn;

            OracleDataReader reader = comOracle.ExecuteReader();

            CatPouConservacio rec;

            while (reader.Read())
            {
                rec = new CatPouConservacio();
                // GetString has no DBNull check, so every catalog row must carry a value in its id
                // column. The same rule holds in each catalog method below.
                rec.Id_cons = reader.GetString(reader.GetOrdinal("ID_CONS"));
                nodes.Add(rec);
            }

            JavaScriptSerializer jscript = new JavaScriptSerializer();
            response = jscript.Serialize(nodes);

            reader.Close();
            OraConn.Close();

            return response;
        }

        /// <summary>
        /// Same pattern as the conservation catalog, reading cat_pou_graons_material and keeping
        /// only ID_GMAT in Id_gmat.
        /// </summary>
        [WebMethod]
        public string ObtenirCatPouGraonsMaterial()
        {
            string response = "OK";
            ArrayList nodes = new ArrayList();

            string oracleconnstring = ConfigurationManager.ConnectionStrings["MAXIMOPROGRESS"].ConnectionString;
            OracleConnection OraConn = new OracleConnection(oracleconnstring);
            OraConn.Open();

            OracleCommand comOracle = new OracleCommand("select * from cat_pou_graons_material");
            comOracle.Connection = OraConn;

            OracleDataReader reader = comOracle.ExecuteReader();

            CatPouGraonsMaterial rec;

            while (reader.Read())
            {
                rec = new CatPouGraonsMaterial();
                // Rows are added in the order the reader returns them. No ORDER BY is given, so
                // the JSON order follows whatever order Oracle produces.
                rec.Id_gmat = reader.GetString(reader.GetOrdinal("ID_GMAT"));
                nodes.Add(rec);
            }

            JavaScriptSerializer jscript = new JavaScriptSerializer();
            response = jscript.Serialize(nodes);

            reader.Close();
            OraConn.Close();

            return response;
        }

        /// <summary>
        /// Same pattern over cat_pou_material, keeping ID_PMAT in Id_pmat.
        /// </summary>
        [WebMethod]
        public string ObtenirCatPouMaterial()
        {
            string response = "OK";
            ArrayList nodes = new ArrayList();

            string oracleconnstring = ConfigurationManager.ConnectionStrings["MAXIMOPROGRESS"].ConnectionString;
            OracleConnection OraConn = new OracleConnection(oracleconnstring);
            OraConn.Open();

            OracleCommand comOracle = new OracleCommand("select * from cat_pou_material");
            comOracle.Connection = OraConn;

            OracleDataReader reader = comOracle.ExecuteReader();

            CatPouMaterial rec;

            while (reader.Read())
            {
                rec = new CatPouMaterial();
                // The list variable is named nodes, but it holds catalog records, not nodes.
                rec.Id_pmat = reader.GetString(reader.GetOrdinal("ID_PMAT"));
                nodes.Add(rec);
            }

            JavaScriptSerializer jscript = new JavaScriptSerializer();
            response = jscript.Serialize(nodes);

            reader.Close();
            OraConn.Close();

            return response;
        }

        /// <summary>
        /// Same pattern over cat_pou_practicable, keeping ID_PPRAC in Id_pprac.
        /// </summary>
        [WebMethod]
        public string ObtenirCatPouPracticable()
        {
            string response = "OK";
            ArrayList nodes = new ArrayList();

            string oracleconnstring = ConfigurationManager.ConnectionStrings["MAXIMOPROGRESS"].ConnectionString;
            OracleConnection OraConn = new OracleConnection(oracleconnstring);
            OraConn.Open();

            OracleCommand comOracle = new OracleCommand("select * from cat_pou_practicable");
            comOracle.Connection = OraConn;

            OracleDataReader reader = comOracle.ExecuteReader();

            CatPouPracticable rec;

            while (reader.Read())
            {
                rec = new CatPouPracticable();
                // Each row becomes a fresh CatPouPracticable, so the objects in the array never
                // share state.
                rec.Id_pprac = reader.GetString(reader.GetOrdinal("ID_PPRAC"));
                nodes.Add(rec);
            }

            JavaScriptSerializer jscript = new JavaScriptSerializer();
            response = jscript.Serialize(nodes);

            reader.Close();
            OraConn.Close();

            return response;
        }

        /// <summary>
        /// Same pattern over cat_pou_seccio, keeping ID_PSEC in Id_psec.
        /// </summary>
        [WebMethod]
        public string ObtenirCatPouSeccio()
        {
            string response = "OK";
            ArrayList nodes = new ArrayList();

            string oracleconnstring = ConfigurationManager.ConnectionStrings["MAXIMOPROGRESS"].ConnectionString;
            OracleConnection OraConn = new OracleConnection(oracleconnstring);
            OraConn.Open();

            OracleCommand comOracle = new OracleCommand("select * from cat_pou_seccio");
            comOracle.Connection = OraConn;

            OracleDataReader reader = comOracle.ExecuteReader();

            CatPouSeccio rec;

            while (reader.Read())
            {
                rec = new CatPouSeccio();
                rec.Id_psec = reader.GetString(reader.GetOrdinal("ID_PSEC"));
                nodes.Add(rec);
            }

            JavaScriptSerializer jscript = new JavaScriptSerializer();
            response = jscript.Serialize(nodes);

            reader.Close();
            OraConn.Close();

            return response;
        }

        /// <summary>
        /// Same pattern over cat_pou_tapa_material. Here the column ID_TMAT is stored in a property
        /// named Id_mat.
        /// </summary>
        [WebMethod]
        public string ObtenirCatPouTapaMaterial()
        {
            string response = "OK";
            ArrayList nodes = new ArrayList();

            string oracleconnstring = ConfigurationManager.ConnectionStrings["MAXIMOPROGRESS"].ConnectionString;
            OracleConnection OraConn = new OracleConnection(oracleconnstring);
            OraConn.Open();

            OracleCommand comOracle = new OracleCommand("select * from cat_pou_tapa_material");
            comOracle.Connection = OraConn;

            OracleDataReader reader = comOracle.ExecuteReader();

            CatPouTapaMaterial rec;

            while (reader.Read())
            {
                rec = new CatPouTapaMaterial();
                // The JSON key follows the property name, so clients receive "Id_mat" for this
                // catalog, not a key that matches the column name.
                rec.Id_mat = reader.GetString(reader.GetOrdinal("ID_TMAT"));
                nodes.Add(rec);
            }

            JavaScriptSerializer jscript = new JavaScriptSerializer();
            response = jscript.Serialize(nodes);

            reader.Close();
            OraConn.Close();

            return response;
        }

        /// <summary>
        /// Same pattern over cat_pou_tapa_seccio, keeping ID_TSEC in Id_tsec.
        /// </summary>
        [WebMethod]
        public string ObtenirCatPouTapaSeccio()
        {
            string response = "OK";
            ArrayList nodes = new ArrayList();

            string oracleconnstring = ConfigurationManager.ConnectionStrings["MAXIMOPROGRESS"].ConnectionString;
            OracleConnection OraConn = new OracleConnection(oracleconnstring);
            OraConn.Open();

            OracleCommand comOracle = new OracleCommand("select * from cat_pou_tapa_seccio");
            comOracle.Connection = OraConn;

            OracleDataReader reader = comOracle.ExecuteReader();

            CatPouTapaSeccio rec;

            while (reader.Read())
            {
                rec = new CatPouTapaSeccio();
                rec.Id_tsec = reader.GetString(reader.GetOrdinal("ID_TSEC"));
                nodes.Add(rec);
            }

            JavaScriptSerializer jscript = new JavaScriptSerializer();
            response = jscript.Serialize(nodes);

            reader.Close();
            OraConn.Close();

            return response;
        }

        /// <summary>
        /// Same pattern over cat_pou_tapa_situacio, keeping ID_TSIT in Id_tsit.
        /// </summary>
        [WebMethod]
        public string ObtenirCatPouTapaSituacio()
        {
            string response = "OK";
            ArrayList nodes = new ArrayList();

            string oracleconnstring = ConfigurationManager.ConnectionStrings["MAXIMOPROGRESS"].ConnectionString;
            OracleConnection OraConn = new OracleConnection(oracleconnstring);
            OraConn.Open();

            OracleCommand comOracle = new OracleCommand("select * from cat_pou_tapa_situacio");
            comOracle.Connection = OraConn;

            OracleDataReader reader = comOracle.ExecuteReader();

            CatPouTapaSituacio rec;

            while (reader.Read())
            {
                rec = new CatPouTapaSituacio();
                rec.Id_tsit = reader.GetString(reader.GetOrdinal("ID_TSIT"));
                nodes.Add(rec);
            }

            JavaScriptSerializer jscript = new JavaScriptSerializer();
            response = jscript.Serialize(nodes);

            reader.Close();
            OraConn.Close();

            return response;
        }

        /// <summary>
        /// Same pattern over cat_pou_tapa_tipus, keeping ID_TTIP in Id_ttip. It is the last of the
        /// catalog readers, all of which differ only in table, record type and id column.
        /// </summary>
        [WebMethod]
        public string ObtenirCatPouTapaTipus()
        {
            string response = "OK";
            ArrayList nodes = new ArrayList();

            string oracleconnstring = ConfigurationManager.ConnectionStrings["MAXIMOPROGRESS"].ConnectionString;
            OracleConnection OraConn = new OracleConnection(oracleconnstring);
            OraConn.Open();

            OracleCommand comOracle = new OracleCommand("select * from cat_pou_tapa_tipus");
            comOracle.Connection = OraConn;

            OracleDataReader reader = comOracle.ExecuteReader();

            CatPouTapaTipus rec;

            while (reader.Read())
            {
                rec = new CatPouTapaTipus();
                rec.Id_ttip = reader.GetString(reader.GetOrdinal("ID_TTIP"));
                nodes.Add(rec);
            }

            // As in the other catalogs, the array is serialized before the reader and connection
            // are closed. The objects are already fully built, so the close order does not affect
            // the returned text.
            JavaScriptSerializer jscript = new JavaScriptSerializer();
            response = jscript.Serialize(nodes);

            reader.Close();
            OraConn.Close();

            return response;
        }

    }
}
