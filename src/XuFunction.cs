/// <summary>
/// Abstract base whose subclasses must implement four parameterless actions.
/// </summary>
public abstract class XuFunction 
{
	public abstract void YanShiDo();

	public abstract void GaiNianDo();

	public abstract void FenXiDo();

	public abstract void YingYongDo();

}
