/*
 * Provides a SetDirty entry point for an Fsm whose body does nothing.
 */
namespace HutongGames.PlayMaker
{
    public class UpdateHelper
    {
        public static void SetDirty(Fsm fsm)
        {
        }
    }
}
