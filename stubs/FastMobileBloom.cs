// Stand-in for the FastMobileBloom image effect on the camera: a Behaviour that is only switched on or
// off. No rendering.
using UnityEngine;

public class FastMobileBloom : Behaviour
{
}
