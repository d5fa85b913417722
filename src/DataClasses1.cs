/*
 * Defines a LINQ to SQL DataContext subclass and two plain record classes, Node and Node_UTM,
 * whose fields are read and written through one-line pass-through properties. Node is the only
 * type with logic: UpdateSQL reads its current field values and concatenates them into the text of
 * one UPDATE statement on cl_t_node, keyed by id_node, and returns it as a string without running
 * it. String fields pass through Quote before being embedded, and float and double fields go
 * through culture-sensitive ToString followed by a comma-to-dot swap. Node_UTM carries only the id
 * and the two graf coordinates.
 */
using System;
using System.Data.Linq.Mapping;
using System.Data.Linq;
using System.Data;

namespace NETSanea
{
    /// <summary>
    /// Adds nothing to the base DataContext; its four constructors only forward a connection string
    /// or an IDbConnection, together with a mapping source, to the base.
    /// </summary>
    public class DataClasses1DataContext : System.Data.Linq.DataContext
    {
        /// <summary>
        /// Created once and shared by every instance built through the two one-argument
        /// constructors.
        /// </summary>
        private static MappingSource mappingSource = new AttributeMappingSource();

        public DataClasses1DataContext(string connection)
            : base(connection, mappingSource)
        {
        }

        public DataClasses1DataContext(IDbConnection connection)
            : base(connection, mappingSource)
        {
        }

        /// <summary>
        /// In the two-argument overloads the mappingSource parameter hides the static field, so the
        /// caller's mapping source reaches the base instead of the shared one.
        /// </summary>
        public DataClasses1DataContext(string connection, MappingSource mappingSource)
            : base(connection, mappingSource)
        {
        }

        public DataClasses1DataContext(IDbConnection connection, MappingSource mappingSource)
            : base(connection, mappingSource)
        {
        }
    }

    /// <summary>
    /// Mutable record whose fields UpdateSQL writes to columns of the same names in cl_t_node; the
    /// properties do no validation and track no changes, so the SQL reflects whatever values are
    /// present when UpdateSQL is called.
    /// </summary>
    public class Node
    {

        private string id_node;

        private string node_fun;

        /// <summary>
        /// The DateTime fields are value types, so on a Node never given them they hold
        /// DateTime.MinValue; none of them appears in UpdateSQL.
        /// </summary>
        private System.DateTime data_rev;

        private System.DateTime data_alta;

        private System.DateTime data_xyz;

        private System.DateTime data_baixa;

        private int carrer;

        private float xtapa;

        private float ytapa;

        private float ztapa;

        private float xgraf;

        private float ygraf;

        private string tapa_sec;

        private string tapa_mat;

        private int tapa_art;

        private string tapa_est;

        private string tapa_dim;

        private string tapa_sit;

        private int tapa_hom;

        private int tapa_blo;

        private int tapa_can;

        private float node_prof;

        private float sorrer_alt;

        private float solera_cota;

        private int graons_num;

        private string graons_mat;

        private int solera_canal;

        private string pou_dim;

        private string pou_sec;

        private string pou_con;

        private string pou_mat;

        private string pou_pra;

        private int emboc;

        private int conca;

        private string estat;

        private string expedient;

        private string expbaixa;

        private int dubtos;

        private int confirmat;

        private string obs;

        private float x_etiqueta;

        private float y_etiqueta;

        private int escut_ajunt;

        private int tapa_fgoma;

        private int xarxa_sep;

        private int sediments;

        private int tapa_revisar;

        private int pou_revisar;

        private int graons_te;

        private string usuari_revisio;

        private System.DateTime data_eliminacio;

        /// <summary>
        /// The four dim fields are double while the other measures are float; UpdateSQL formats
        /// both kinds the same way.
        /// </summary>
        private double dim1;

        private double dim2;

        private double dim1pou;

        private double dim2pou;

        private int traspassat;

        /// <summary>
        /// Used only in the WHERE clause of UpdateSQL, never in its SET list, so changing it makes
        /// the statement target a different row rather than rename this one.
        /// </summary>
        public string Id_node
        {
            get { return id_node; }
            set { id_node = value; }
        }

        public string Node_fun
        {
            get { return node_fun; }
            set { node_fun = value; }
        }


        public System.DateTime Data_rev
        {
            get { return data_rev; }
            set { data_rev = value; }
        }

        public System.DateTime Data_alta
        {
            get { return data_alta; }
            set { data_alta = value; }
        }


        public System.DateTime Data_xyz
        {
            get { return data_xyz; }
            set { data_xyz = value; }
        }


        public System.DateTime Data_baixa
        {
            get { return data_baixa; }
            set { data_baixa = value; }
        }

        public int Carrer
        {
            get { return carrer; }
            set { carrer = value; }
        }

        public float Xtapa
        {
            get { return xtapa; }
            set { xtapa = value; }
        }

        public float Ytapa
        {
            get { return ytapa; }
            set { ytapa = value; }
        }

        public float Ztapa
        {
            get { return ztapa; }
            set { ztapa = value; }
        }


        public float Xgraf
        {
            get { return xgraf; }
            set { xgraf = value; }
        }

        public float Ygraf
        {
            get { return ygraf; }
            set { ygraf = value; }
        }

        public string Tapa_sec
        {
            get { return tapa_sec; }
            set { tapa_sec = value; }
        }

        public string Tapa_mat
        {
            get { return tapa_mat; }
            set { tapa_mat = value; }
        }


        public int Tapa_art
        {
            get { return tapa_art; }
            set { tapa_art = value; }
        }

        public string Tapa_est
        {
            get { return tapa_est; }
            set { tapa_est = value; }
        }

        public string Tapa_dim
        {
            get { return tapa_dim; }
            set { tapa_dim = value; }
        }

        public string Tapa_sit
        {
            get { return tapa_sit; }
            set { tapa_sit = value; }
        }

        public int Tapa_hom
        {
            get { return tapa_hom; }
            set { tapa_hom = value; }
        }

        public int Tapa_blo
        {
            get { return tapa_blo; }
            set { tapa_blo = value; }
        }

        public int Tapa_can
        {
            get { return tapa_can; }
            set { tapa_can = value; }
        }


        public float Node_prof
        {
            get { return node_prof; }
            set { node_prof = value; }
        }

        public float Sorrer_alt
        {
            get { return sorrer_alt; }
            set { sorrer_alt = value; }
        }

        public float Solera_cota
        {
            get { return solera_cota; }
            set { solera_cota = value; }
        }

        public int Graons_num
        {
            get { return graons_num; }
            set { graons_num = value; }
        }

        public string Graons_mat
        {
            get { return graons_mat; }
            set { graons_mat = value; }
        }

        public int Solera_canal
        {
            get { return solera_canal; }
            set { solera_canal = value; }
        }

        public string Pou_dim
        {
            get { return pou_dim; }
            set { pou_dim = value; }
        }

        public string Pou_sec
        {
            get { return pou_sec; }
            set { pou_sec = value; }
        }

        public string Pou_con
        {
            get { return pou_con; }
            set { pou_con = value; }
        }

        public string Pou_mat
        {
            get { return pou_mat; }
            set { pou_mat = value; }
        }

        public string Pou_pra
        {
            get { return pou_pra; }
            set { pou_pra = value; }
        }

        public int Emboc
        {
            get { return emboc; }
            set { emboc = value; }
        }

        public int Conca
        {
            get { return conca; }
            set { conca = value; }
        }

        public string Estat
        {
            get { return estat; }
            set { estat = value; }
        }

        public string Expedient
        {
            get { return expedient; }
            set { expedient = value; }
        }

        public string Expbaixa
        {
            get { return expbaixa; }
            set { expbaixa = value; }
        }

        public int Dubtos
        {
            get { return dubtos; }
            set { dubtos = value; }
        }

        public int Confirmat
        {
            get { return confirmat; }
            set { confirmat = value; }
        }

        public string Obs
        {
            get { return obs; }
            set { obs = value; }
        }


        public float X_etiqueta
        {
            get { return x_etiqueta; }
            set { x_etiqueta = value; }
        }

        public float Y_etiqueta
        {
            get { return y_etiqueta; }
            set { y_etiqueta = value; }
        }

        public int Escut_ajunt
        {
            get { return escut_ajunt; }
            set { escut_ajunt = value; }
        }

        public int Tapa_fgoma
        {
            get { return tapa_fgoma; }
            set { tapa_fgoma = value; }
        }

        public int Xarxa_sep
        {
            get { return xarxa_sep; }
            set { xarxa_sep = value; }
        }
        public int Sediments
        {
            get { return sediments; }
            set { sediments = value; }
        }

        public int Tapa_revisar
        {
            get { return tapa_revisar; }
            set { tapa_revisar = value; }
        }

        public int Pou_revisar
        {
            get { return pou_revisar; }
            set { pou_revisar = value; }
        }

        public int Graons_te
        {
            get { return graons_te; }
            set { graons_te = value; }
        }

        public string Usuari_revisio
        {
            get { return usuari_revisio; }
            set { usuari_revisio = value; }
        }

        public System.DateTime Data_eliminacio
        {
            get { return data_eliminacio; }
            set { data_eliminacio = value; }
        }


        public double Dim1
        {
            get { return dim1; }
            set { dim1 = value; }
        }

        public double Dim2
        {
            get { return dim2; }
            set { dim2 = value; }
        }

        public double Dim1pou
        {
            get { return dim1pou; }
            set { dim1pou = value; }
        }

        public double Dim2pou
        {
            get { return dim2pou; }
            set { dim2pou = value; }
        }

        public int Traspassat
        {
            get { return traspassat; }
            set { traspassat = value; }
        }


        /// <summary>
        /// Doubles every single quote so a value can sit between quotes in SQL text, e.g. l'obra
        /// becomes l''obra. Null stays null, and concatenating null in C# appends nothing, so a
        /// null field is written as an empty quoted literal ''.
        /// </summary>
        private static string Quote(string text)
        {
            return text == null ? null : text.Replace("'", "''");
        }

        /// <summary>
        /// Builds the statement by appending chunks to strtxt. The SET list covers only part of the
        /// fields: the dates, carrer, the tapa and graf coordinates, the etiqueta positions, conca,
        /// estat, expedient, expbaixa, usuari_revisio and traspassat are not written, so an UPDATE
        /// leaves those columns as stored.
        /// </summary>
        public string UpdateSQL()
        {
            string strtxt;
            
            // String fields are wrapped in single quotes after Quote; tapa_art is an int but is
            // also written inside quotes, while the other ints are bare. int.ToString with no
            // format adds no group separators, so the ints need no culture handling.
            strtxt = "Update cl_t_node set node_fun='"+Quote(node_fun)+"',tapa_sec='"+Quote(tapa_sec)+ "', tapa_mat='"+Quote(tapa_mat)+"',tapa_art='"+tapa_art+"',tapa_est='"+Quote(tapa_est)+ "', tapa_dim='"+Quote(tapa_dim)+"',tapa_sit='"+Quote(tapa_sit)+ "', tapa_hom="+tapa_hom.ToString()+ ", tapa_blo="+tapa_blo.ToString()+ ", tapa_can="+tapa_can.ToString();
            // float.ToString follows the current culture, so under one with comma decimals a
            // node_prof of 1.75 renders as 1,75; swapping ',' for '.' gives back 1.75. Without the
            // swap, the comma would split the value into two items of the SET list.
            strtxt = strtxt + ",node_prof=" + node_prof.ToString().Replace(',', '.') + ", sorrer_alt=" + sorrer_alt.ToString().Replace(',', '.') + ", solera_cota=" + solera_cota.ToString().Replace(',', '.');
            strtxt = strtxt + ",graons_num=" + graons_num.ToString() + ", graons_mat='" + Quote(graons_mat) + "', solera_canal=" + solera_canal.ToString();
            // Each chunk starts with its own comma, so the closing quote of pou_pra has to be
            // added here for the next chunk's leading comma to follow a complete value.
            strtxt = strtxt + ",pou_dim='" + Quote(pou_dim) + "', pou_sec='" + Quote(pou_sec) + "',pou_con='" + Quote(pou_con) + "', pou_mat='" + Quote(pou_mat) + "', pou_pra='" + Quote(pou_pra) + "'";
            strtxt = strtxt + ",emboc=" + emboc.ToString() + ", dubtos=" + dubtos.ToString() + ", confirmat=" + confirmat.ToString() + ", obs='" + Quote(obs) + "'";
            strtxt = strtxt + ",escut_ajunt=" + escut_ajunt.ToString() + ", tapa_fgoma=" + tapa_fgoma.ToString() + ", xarxa_sep=" + xarxa_sep.ToString();
            strtxt = strtxt + ",sediments=" + sediments.ToString() + ", tapa_revisar=" + tapa_revisar.ToString() + ", pou_revisar=" + pou_revisar.ToString();
            // The double fields get the same swap: a dim1 of 0.6 printed as 0,6 under a comma
            // culture is written as 0.6.
            strtxt = strtxt + ",graons_te=" + graons_te.ToString() + ", dim1=" + dim1.ToString().Replace(',', '.') + ", dim2=" + dim2.ToString().Replace(',', '.');
            // The trailing space here and the leading space of the next line leave two spaces
            // before where, which SQL treats as one separator.
            strtxt = strtxt + ", dim1pou=" + dim1pou.ToString().Replace(',', '.') + ",dim2pou=" + dim2pou.ToString().Replace(',', '.') + " ";
            // The key is escaped like the other strings and compared as a quoted literal, so the
            // UPDATE affects every row whose id_node equals it.
            strtxt = strtxt + " where id_node='" + Quote(id_node) + "'";
            return strtxt;

        }
    }

    /// <summary>
    /// Reduced record holding only the id and the graf coordinates, as floats like Node's. Nothing
    /// shown converts between Node_UTM and Node.
    /// </summary>
    public class Node_UTM
    {

        private string id_node;
        private float xgraf;
        private float ygraf;


        public string Id_node
        {
            get { return id_node; }
            set { id_node = value; }
        }

        public float Xgraf
        {
            get { return xgraf; }
            set { xgraf = value; }
        }

        public float Ygraf
        {
            get { return ygraf; }
            set { ygraf = value; }
        }

    }


}
