// Stand-in for ThoughtWorks.QRCode.Codec.QRCodeEncoder: the settings common/erweima sets and Encode(),
// which hands the encoding to QRCoder (NuGet) and draws the symbol as a Bitmap.
using System;
using System.Drawing;
using System.Text;
using QRCoder;
using ThoughtWorks.QRCode.Codec.Data;

namespace ThoughtWorks.QRCode.Codec
{
    public class QRCodeEncoder
    {
        public enum ENCODE_MODE { ALPHA_NUMERIC, NUMERIC, BYTE }

        public enum ERROR_CORRECTION { L, M, Q, H }

        private int scale = 4;
        private int version = 7;

        public QRCodeEncoder()
        {
            QRCodeEncodeMode = ENCODE_MODE.BYTE;
            QRCodeErrorCorrect = ERROR_CORRECTION.M;
        }

        public ENCODE_MODE QRCodeEncodeMode { get; set; }

        public ERROR_CORRECTION QRCodeErrorCorrect { get; set; }

        /// <summary>每个模块的像素数，至少 1</summary>
        public int QRCodeScale
        {
            get { return scale; }
            set
            {
                if (value < 1) throw new ArgumentOutOfRangeException("QRCodeScale");
                scale = value;
            }
        }

        /// <summary>版本 1-40，0 为按内容自动选择</summary>
        public int QRCodeVersion
        {
            get { return version; }
            set
            {
                if (value < 0 || value > 40) throw new ArgumentOutOfRangeException("QRCodeVersion");
                version = value;
            }
        }

        /// <summary>按设置把文字编成二维码图片；内容超出所选版本的容量时抛出异常</summary>
        public Bitmap Encode(string content, Encoding encoding)
        {
            QRCodeGenerator.ECCLevel ecc = (QRCodeGenerator.ECCLevel)Enum.Parse(typeof(QRCodeGenerator.ECCLevel), QRCodeErrorCorrect.ToString());
            using (QRCodeGenerator generator = new QRCodeGenerator())
            {
                QRCodeData data;
                if (QRCodeEncodeMode == ENCODE_MODE.BYTE && !(encoding is UTF8Encoding))
                    data = generator.CreateQrCode(encoding.GetBytes(content), ecc);
                else
                    // 数字、字母数字模式由 QRCoder 按内容选用；字节模式按 UTF-8
                    data = generator.CreateQrCode(content, ecc, QRCodeEncodeMode == ENCODE_MODE.BYTE, false,
                        QRCodeGenerator.EciMode.Default, version == 0 ? -1 : version);
                using (data)
                {
                    return QRCodeImage.Draw(data.ModuleMatrix, scale);
                }
            }
        }
    }
}
