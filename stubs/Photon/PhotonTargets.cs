// Stand-in for Photon's PhotonTargets: who an RPC reaches.
public enum PhotonTargets
{
    AllBuffered
}
