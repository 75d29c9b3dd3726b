// Stand-in for AjaxControlToolkit.NumericUpDownExtender: up / down buttons beside the target TextBox
// that step its number by one within Minimum..Maximum.
namespace AjaxControlToolkit
{
    public class NumericUpDownExtender : ExtenderControlBase
    {
        public double Minimum
        {
            get { object o = ViewState["Minimum"]; return o == null ? double.MinValue : (double)o; }
            set { ViewState["Minimum"] = value; }
        }

        public double Maximum
        {
            get { object o = ViewState["Maximum"]; return o == null ? double.MaxValue : (double)o; }
            set { ViewState["Maximum"] = value; }
        }

        protected override string GetScript()
        {
            string min = Minimum == double.MinValue ? "-Infinity" : Num(Minimum);
            string max = Maximum == double.MaxValue ? "Infinity" : Num(Maximum);
            return "var step=function(d){var v=parseFloat(t.value);if(isNaN(v))v=0;v=Math.min(" + max + ",Math.max(" + min + ",v+d));t.value=v;fire();};"
                + "var mk=function(txt,d){var b=document.createElement('input');b.type='button';b.value=txt;b.onclick=function(){step(d);};return b;};"
                + "var up=mk('\\u25b2',1),down=mk('\\u25bc',-1);up.id=" + Str(ClientID + "_Up") + ";down.id=" + Str(ClientID + "_Down") + ";"
                + "t.parentNode.insertBefore(down,t.nextSibling);t.parentNode.insertBefore(up,t.nextSibling);";
        }
    }
}
