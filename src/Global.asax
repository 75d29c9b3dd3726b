<%@ Application Language="C#" %>
<script runat="server">
    // 计划任务：网站启动后每分钟执行一次到时的任务（D.BLL.B_PlanAssignment.Run）
    static System.Threading.Timer planTimer;
    void Application_Start(object sender, EventArgs e)
    {
        planTimer = new System.Threading.Timer(state => { try { new D.BLL.B_PlanAssignment().Run(); } catch { } }, null, 60000, 60000);
    }
</script>
