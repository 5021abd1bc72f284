/*
 * Key/value building blocks for project and netlist data: cBase is one string pair, cBaseArray an
 * ordered list of pairs with linear lookup, and the other classes extend it for units,
 * connections, paths and files or group them into lists. Helpers prefix keys with a file symbol so
 * data merged from several files stays distinct.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace KS_LIB
{
    public class cBase : IComparable
    {
        public cBase()
        { }
        public cBase(string k, string d)
        {
            K = k; D = d;
        }
        public string D { get; set; }
        public string K { get; set; }
        /// <summary>
        /// Orders by key, and by data when keys are equal; obj must be a cBase or the cast throws.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (((cBase)obj).K.Equals(K))
            {
                return String.Compare(this.D, ((cBase)obj).D);
            }
            else
            {
                return String.Compare(this.K, ((cBase)obj).K);
            }
        }
    }
    public class cBaseArray
    {
        private List<cBase> _val = new List<cBase>();
        public cBaseArray()
        {
        }
        public List<cBase> Val
        {
            get { return _val; }
            set { _val = value; }
        }
        /// <summary>
        /// The first pair with the key wins; a missing key returns the text "NotMatch", which
        /// cannot be told apart from a stored value "NotMatch".
        /// </summary>
        public string SeachValue(string key)
        {
            foreach (cBase cb in Val)
            {
                if (cb.K.Equals(key))
                {
                    return cb.D;
                }
            }
            return ("NotMatch");
        }
        /// <summary>
        /// Returns 0 when an existing pair was overwritten and 1 when a new pair was appended, so
        /// keys set only this way stay unique.
        /// </summary>
        public int SetValue(string key, string dat)
        {
            foreach (cBase cb in Val)
            {
                if (cb.K.Equals(key))
                {
                    cb.D = dat ;
                    return (0);
                }
            }
            cBase cbnew = new cBase(key, dat);
            Val.Add(cbnew);
            return (1);
        }
        public void Clear()
        {
            _val.Clear();
        }
    }
    public class cUnit : cBaseArray, IComparable
    {
        public cUnit()
        {
        }

        public int CompareTo(object obj)
        {
            return String.Compare(this.SeachValue("REF") , ((cUnit)obj).SeachValue("REF"));
        }
        /// <summary>
        /// With TYPE "Pin" and text such as "R12.1", or TYPE "Ref", REF gets the part before the
        /// first dot ("R12") and RTYPE the letters before the first digit ("R"); otherwise REF is
        /// "" and RTYPE "Non". Pairs are appended, so a second call adds duplicates and SeachValue
        /// keeps returning the first.
        /// </summary>
        public void MakePin2Ref(string txt)
        {
            string utype = this.SeachValue("TYPE");
            if ((utype == "Pin" && txt.Contains('.')) || utype == "Ref")
            {
                this.Val.Add(new cBase("REF", cTools.Pin2Ref(txt)));
                this.Val.Add(new cBase("RTYPE", cTools.Ref2RefType(txt)));
            }
            else
            {
                this.Val.Add(new cBase("REF", ""));
                this.Val.Add(new cBase("RTYPE", "Non"));
            }
        }
    }
    public class cUnitArray
    {
        private List<cUnit> _ua = new List<cUnit>();
        public cUnitArray()
        {
        }
        public List<cUnit> UA
        {
            get { return _ua; }
            set { _ua = value; }
        }
        /// <summary>
        /// Returns the first unit whose KEY equals key, or null.
        /// </summary>
        public cUnit SerchKey(string key)
        {
            foreach (cUnit cu in UA)
            {
                foreach (cBase cb in cu.Val)
                {
                    if (cb.K.Equals("KEY") && cb.D.Equals(key))
                    {
                        return cu;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Prefixes every KEY with the symbol and a colon, e.g. "U1" with "N1" becomes "N1:U1";
        /// each call adds another prefix.
        /// </summary>
        public void AddFileSymbol(string sym)//unit_keyに修正して衝突を回避する
        {
            foreach (cUnit cu in UA)
            {
                foreach (cBase cb in cu.Val)
                {
                    if (cb.K.Equals("KEY"))
                    {
                        cb.D = sym + ":" + cb.D;
                    }
                }
            }
        }
    }
    public class cCon : cBaseArray, IComparable
    {
        public cCon()
        { }
        public int CompareTo(object obj)
        {
            return String.Compare(this.SeachValue("CTYPE"), ((cCon)obj).SeachValue("CTYPE"));
        }
        public string ConA { get; set; }
        public string ConB { get; set; }
        public bool Again { get; set; }
    }
    public class cConArray
    {
        private List<cCon> _ca = new List<cCon>();
        public cConArray()
        {
        }
        public List<cCon> CA
        {
            get { return _ca; }
            set { _ca = value; }
        }
        /// <summary>
        /// Prefixes both ends and the CON1 and CON2 values in the same "symbol:" form as
        /// cUnitArray.AddFileSymbol.
        /// </summary>
        public void AddFileSymbol(string sym)
        {
            foreach (cCon cc in _ca)
            {
                cc.ConA = sym + ":" + cc.ConA;
                cc.ConB = sym + ":" + cc.ConB;
                foreach (cBase cb in cc.Val)
                {
                    if (cb.K.Equals("CON1"))
                    {
                        cb.D = sym + ":" + cb.D;
                    }
                    else if (cb.K.Equals("CON2"))
                    {
                        cb.D = sym + ":" + cb.D;
                    }
                }
            }
        }
    }
    public class cPath : cBaseArray
    {
        public cPath(string key)
        {
            this.Val.Add(new cBase("CON", key));
        }
        /// <summary>
        /// Adds the given pair objects themselves, so later changes to them show in this path.
        /// </summary>
        public cPath(List<cBase> keyarray)
        {
            this.Val.AddRange(keyarray);
        }
    }
    public class cFile : cBaseArray, IComparable
    {
        public cFile()
        {
        }
        public int CompareTo(object obj)
        {
            return String.Compare(this.SeachValue("FTYPE"), ((cFile)obj).SeachValue("FTYPE"));
        }
    }
    public class cTerm : cBase
    {
        public cTerm()
        {
        }
    }
    public class cNetList : ICloneable
    {
        private TreeNode _tn = null;
        private string _filename = "";
        private cUnitArray _ua = new cUnitArray();
        private cConArray _ca = new cConArray();
        private List<cPath> _pa = new List<cPath>();

        public cNetList()
        {
        }
        public cUnitArray UA
        {
            get { return _ua; }
            set { _ua = value; }
        }
        public cConArray CA
        {
            get { return _ca; }
            set { _ca = value; }
        }
        public List<cPath> PA
        {
            get { return _pa; }
            set { _pa = value; }
        }

        public TreeNode TN
        {
            get { return _tn; }
            set { _tn = value; }

        }

        /// <summary>
        /// Shallow copy: the clone shares the unit, connection and path lists and the tree node, so
        /// changing their contents through one changes the other.
        /// </summary>
        public Object Clone()
        {
            cNetList nl = new cNetList();
            nl._filename = this._filename;
            nl._ua = this._ua;
            nl._ca = this._ca;
            nl._pa = this._pa;
            nl._tn = this._tn;
            return nl;
        }
        /// <summary>
        /// Appends the other netlist's units, connections and paths as the same objects, leaving
        /// that netlist's lists unchanged.
        /// </summary>
        public void AddNet(cNetList tmp)
        {
            this._ua.UA.AddRange(tmp.UA.UA);
            this._ca.CA.AddRange(tmp.CA.CA);
            this._pa.AddRange(tmp.PA);
        }
    }
}
