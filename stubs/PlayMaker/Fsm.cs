// Stand-in for PlayMaker's state machine type (HutongGames.PlayMaker.Fsm): the scripts only pass it to UpdateHelper.SetDirty.
namespace HutongGames.PlayMaker
{
    public class Fsm { }
}
