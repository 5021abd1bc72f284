/*
 * Declares cProject with a three-string constructor.
 */
using System.Windows.Forms;
using KS_LIB;

namespace KS_LIB
{
    public class cProject
    {
        public cProject(string key, string type, string file)
        {
        }
    }
}
