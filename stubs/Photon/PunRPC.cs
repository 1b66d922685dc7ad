// Stand-in for Photon's [PunRPC] attribute: marks the methods that PhotonView.RPC may run.
public class PunRPC : System.Attribute
{
}
