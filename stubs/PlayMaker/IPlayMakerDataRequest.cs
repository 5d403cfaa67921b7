// Stand-in for PlayMaker's data request interface: only named by the game.
namespace PlayMaker
{
    public interface IPlayMakerDataRequest
    {
    }
}
