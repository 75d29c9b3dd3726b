public partial class admin_exam
{
}
