/// <summary>
/// Declares three interfaces made up of parameterless void lifecycle methods; this code gives no
/// implementations or call order.
/// </summary>
public interface IFunction
{
	void TheInit();
	void TheStart();
	void TheUpdate();
	void TheEnd();

}
public interface WxlStateInterface
{
	void Init ();
	void Open ();
	void Pause ();
	void Continue ();
	void Stop ();
	void InitData ();
	
}
public interface IWxlStateBase
{
    void Init();
	void OnEnter ();
	void OnExit ();
}
