// Stand-in for the frame's DTM types (ZallanexElectric.Cet.FrameDtm), which no registry serves.
namespace ZallanexElectric.Cet.FrameDtm
{
    public enum CetResult
    {
        OK,
        ILLEGAL,
        UNEXPECTEDERROR
    }

    public interface ICetEventable
    {
    }
}
