/*
 * Parameterless delegate type whose targets return an IJsonWrapper instance.
 */
namespace LitJson
{
	public delegate IJsonWrapper WrapperFactory();
}
