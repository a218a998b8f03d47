using System.Windows.Forms;

namespace BRATEVEL.BTD.Common
{
    /// <summary>
    /// Places a child dialog relative to its owner form.
    /// </summary>
    public interface IFormAlignment
    {
        void CentreMe(Form Child);
        void AlignMe(Form Child);
        void AlignMeInside(Form Child);
    }
}
