/*
 * Declares nine small catalogue classes, each wrapping one private string behind a public get/set
 * property with no checks, defaults or behaviour. Every class stands alone: none refers to another
 * or to Node, and each identifier field stays null until a caller sets it.
 */
using System.Data.Linq.Mapping;
using System.Data.Linq;


namespace NETSanea
{
    /// <summary>
    /// Like the eight classes after it, this is a plain holder: setting Id_cons stores the
    /// reference as given, null and empty strings included.
    /// </summary>
    public class CatPouConservacio
    {

        private string id_cons;

        public string Id_cons
        {

            get { return id_cons; }

            set { id_cons = value; }
        }
    }

    public class CatPouGraonsMaterial
    {

        private string id_gmat;

        public string Id_gmat
        {

            get { return id_gmat; }

            set { id_gmat = value; }
        }
    }

    public class CatPouMaterial
    {

        private string id_pmat;

        public string Id_pmat
        {

            get { return id_pmat; }

            set { id_pmat = value; }
        }
    }

    public class CatPouPracticable
    {

        private string id_pprac;

        public string Id_pprac
        {

            get { return id_pprac; }

            set { id_pprac = value; }
        }
    }

    public class CatPouSeccio
    {

        private string id_psec;

        public string Id_psec
        {

            get { return id_psec; }

            set { id_psec = value; }
        }
    }

    /// <summary>
    /// Its field is named id_mat, while CatPouMaterial uses id_pmat; they are separate classes with
    /// separate values, and nothing ties one to the other.
    /// </summary>
    public class CatPouTapaMaterial
    {

        private string id_mat;

        public string Id_mat
        {

            get { return id_mat; }

            set { id_mat = value; }
        }
    }

    public class CatPouTapaSeccio
    {

        private string id_tsec;

        public string Id_tsec
        {

            get { return id_tsec; }

            set { id_tsec = value; }
        }
    }

    public class CatPouTapaSituacio
    {

        private string id_tsit;

        public string Id_tsit
        {

            get { return id_tsit; }

            set { id_tsit = value; }
        }
    }

    public class CatPouTapaTipus
    {

        private string id_ttip;

        public string Id_ttip
        {

            get { return id_ttip; }

            set { id_ttip = value; }
        }
    }



}
