// Stand-in for AjaxControlToolkit.SliderExtender: turns the target TextBox into a range slider.
// The TextBox is hidden and keeps the value; releasing the slider raises the TextBox's change
// (so AutoPostBack / TextChanged work as before).
namespace AjaxControlToolkit
{
    public class SliderExtender : ExtenderControlBase
    {
        public double Minimum
        {
            get { object o = ViewState["Minimum"]; return o == null ? 0 : (double)o; }
            set { ViewState["Minimum"] = value; }
        }

        public double Maximum
        {
            get { object o = ViewState["Maximum"]; return o == null ? 100 : (double)o; }
            set { ViewState["Maximum"] = value; }
        }

        protected override string GetScript()
        {
            return "var r=document.createElement('input');r.type='range';r.id=" + Str(ClientID) + ";"
                + "r.min=" + Num(Minimum) + ";r.max=" + Num(Maximum) + ";r.step=1;r.value=t.value;"
                + "t.style.display='none';t.parentNode.insertBefore(r,t.nextSibling);"
                + "r.oninput=function(){t.value=r.value;};r.onchange=function(){t.value=r.value;fire();};";
        }
    }
}
