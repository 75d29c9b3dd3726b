/*
 * Renders one field value of an info record as an image, styled by the image settings attached to
 * that field. ModelId picks the info model, whose TableName is used both to find the FieldName
 * definition and to load the record by Id. The definition's FieldImage id loads the style, the
 * record's field text is split on commas into the character set, and the style is copied into an
 * M_Code for B_Code to draw onto the response. A missing model, field definition or style, or a
 * style id of 0, ends the request with no image written.
 */
using System;

public partial class common_FieldCode : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    private int ModelId;
    private int Id;
    string FieldName = string.Empty;

    D.BLL.B_Code bllCode = new D.BLL.B_Code();
    D.Model.M_Code modelCode = new D.Model.M_Code();

    D.BLL.B_InfoModel bllInfoModel = new D.BLL.B_InfoModel();
    D.Model.M_InfoModel modelInfoModel = new D.Model.M_InfoModel();

    D.BLL.B_Field bllField = new D.BLL.B_Field();
    D.Model.M_Field modelField = new D.Model.M_Field();

    D.BLL.B_FieldImage bllFieldImage = new D.BLL.B_FieldImage();
    D.Model.M_FieldImage modelFieldImage = new D.Model.M_FieldImage();

    D.BLL.B_Info bllInfo = new D.BLL.B_Info();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(Request.QueryString["ModelId"]))
        {
            try
            {
                this.ModelId = int.Parse(Request.QueryString["ModelId"]);
            }
            catch
            {
            }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["Id"]))
        {
            try
            {
                this.Id = int.Parse(Request.QueryString["Id"]);
            }
            catch
            {
            }
        }
        if (!string.IsNullOrEmpty(Request.QueryString["FieldName"]))
        {
            try
            {
                this.FieldName = Request.QueryString["FieldName"];
            }
            catch
            {
            }
        }
        Response.Expires = 0;
        Response.Buffer = true;
        Response.ExpiresAbsolute = DateTime.Now.AddSeconds(-1);
        Response.AddHeader("pragma", "no-cache");
        Response.CacheControl = "no-cache";

        modelInfoModel = bllInfoModel.GetModel(this.ModelId);
        if (modelInfoModel != null)
        {
            var fieldRow = bllField.GetOneField(modelInfoModel.TableName, this.FieldName);
            if (fieldRow != null)
            {
                // The FieldImage column holds the style id; 0 means the field has no image style.
                int fieldImageid = int.Parse(fieldRow["FieldImage"].ToString());
                if (fieldImageid != 0)
                {
                    modelFieldImage = bllFieldImage.GetModel(fieldImageid);
                    if (modelFieldImage != null)
                    {
                        // The record is found by matching its Id column against the Id query
                        // value.
                        var row = bllInfo.GetInfo(modelInfoModel.TableName, "Id", this.Id);
                        string content = row[this.FieldName].ToString();
                        string[] fonts = { modelFieldImage.FontName ?? "" };
                        // Each comma-separated piece becomes one entry of the character set, e.g.
                        // 'A,B,C' gives three entries.
                        string[] chars = content.Split(',');

                        modelCode.letterWidth = modelFieldImage.Width;
                        modelCode.letterHeight = modelFieldImage.Height;
                        // One letter per image, matching the count of 1 passed to
                        // GetRandomNumberString below.
                        modelCode.letterCount = 1;
                        modelCode.fonts = fonts;
                        modelCode.chars = chars;
                        modelCode.BgColor = bllCode.ToColor(modelFieldImage.BgColor);
                        modelCode.Bold = modelFieldImage.FontBold;
                        // With RandomColor set, the stored FontColor is ignored and B_Code
                        // supplies a random color instead.
                        if (modelFieldImage.RandomColor)
                            modelCode.FontColor = bllCode.GetRandomColor();
                        else
                            modelCode.FontColor = bllCode.ToColor(modelFieldImage.FontColor);
                        modelCode.FontSize = modelFieldImage.FontSize;
                        modelCode.FontXY = modelFieldImage.FontXY;
                        modelCode.Pen = modelFieldImage.Pen;
                        modelCode.PenNum = modelFieldImage.PenNum;
                        modelCode.RandomColor = modelFieldImage.RandomColor;
                        modelCode.IsBorder = modelFieldImage.IsBorder;
                        // The border color is converted even when IsBorder is false.
                        modelCode.BorderColor = bllCode.ToColor(modelFieldImage.BorderColor);

                        string code = bllCode.GetRandomNumberString(modelCode, 1);
                        bllCode.CreateImage(modelCode, code, Context);
                    }
                }
            }
        }
    }
}
