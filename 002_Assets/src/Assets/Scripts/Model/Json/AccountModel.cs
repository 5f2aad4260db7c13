using UnityEngine;
using LitJson;
/**
 * Properties that pertain to the user.
 */
public interface AccountModel : LoadableModel
{
	string UUID{ get; }
	string UDID { get; }
}
