using System;
using System.Web;

namespace NETSanea
{
    public class Node_UTM
    {
        public String Id_node { get; set; }
        public float Xgraf { get; set; }
        public float Ygraf { get; set; }

        public Node_UTM()
        {
            Id_node = "";
            Xgraf = 0;
            Ygraf = 0;
        }
    }
}
