// Stand-in for Photon's PhotonView (the multiplayer network): there is one client here, so an RPC
// runs at once on this client's copy of the object.
using System.Linq;
using System.Reflection;
using UnityEngine;

public class PhotonView : MonoBehaviour
{
    public bool isMine = true;
    public int viewID;

    /// <summary>
    /// Runs the [PunRPC] method of that name whose parameters fit, on each component of this
    /// GameObject.
    /// </summary>
    public void RPC(string methodName, PhotonTargets target, params object[] parameters)
    {
        var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        foreach (Component component in gameObject.components.ToArray())
        {
            foreach (MethodInfo method in component.GetType().GetMethods(flags))
            {
                ParameterInfo[] wanted = method.GetParameters();
                if (method.Name == methodName && method.IsDefined(typeof(PunRPC)) && wanted.Length == parameters.Length
                    && wanted.All(p => p.ParameterType.IsInstanceOfType(parameters[p.Position])))
                    method.Invoke(component, parameters);
            }
        }
    }
}
