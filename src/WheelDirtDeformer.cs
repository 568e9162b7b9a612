/*
 * Digs ruts in dirt meshes under a wheel and splashes on entering water. Each frame a downward
 * ray, twice the wheel radius long, finds the ground. On Dirt it sinks one vertex of the hit
 * triangle and lifts the other two, each capped by its distance from a snapshot taken when that
 * collider was first hit. Entering Water spawns a self-destroying splash and plays a random sound.
 */
using UnityEngine;

public class WheelDirtDeformer : MonoBehaviour {
    public float limit = 0.02f;

    private MeshCollider meshCollider;
    public ParticleSystem particles;
    public GameObject waterSplashPrefab;
    public AudioClip[] splashSounds;


    private Mesh mesh;
    private Vector3[] verticies;
    private Vector3[] saveVerticies;
    private WheelCollider wheel;
    private RaycastHit wheelHit;
    private float force;
    private Transform myTransform;
    private bool inWater;

    public LayerMask layerMask;


    // Use this for initialization
    void Start () {
        wheel = gameObject.GetComponent<WheelCollider>();
        myTransform = gameObject.transform;
	}
	
	// Update is called once per frame
	void Update () {
        Debug.DrawRay(wheel.transform.position, -wheel.transform.up * wheel.radius * 2f, Color.red);
        bool wasInWater = inWater;
        // Cleared every frame, so a missed ray or a non-water hit counts as leaving the water.
        inWater = false;

        if (Physics.Raycast(wheel.transform.position, -wheel.transform.up, out wheelHit, wheel.radius * 2f, layerMask)) {

            if (!wheelHit.collider)
                return;

            if (wheelHit.collider.tag == "Dirt") {

                if (meshCollider != wheelHit.collider) {
                    meshCollider = wheelHit.collider as MeshCollider;
                    if (meshCollider == null || meshCollider.sharedMesh == null)
                        return;

                    mesh = meshCollider.GetComponent<MeshFilter>().mesh;
                    verticies = mesh.vertices;
                    // This shares the array with verticies only until verticies is reassigned
                    // below; because Mesh.vertices returns a copy, saveVerticies stays the
                    // undeformed snapshot.
                    saveVerticies = verticies;
                }

                verticies = mesh.vertices;
                // Wheel speed scales the push, clamped to limit: sprungMass 250 at 20 rpm gives
                // 50000, clamped to 0.02, while a stopped wheel gives 0.
                force  = Mathf.Min(wheel.sprungMass * 10f * Mathf.Abs(wheel.rpm) * 1f, limit);

                int triStart = wheelHit.triangleIndex * 3;

                // Sinks the triangle's first vertex while its squared offset from the snapshot is
                // under limit; the other two rise by 40% of force, up to a squared offset of
                // 0.015.
                if ((verticies[mesh.triangles[triStart]] - saveVerticies[mesh.triangles[triStart]]).sqrMagnitude < limit)
                    verticies[mesh.triangles[triStart]] -= wheelHit.normal * force;
                if ((verticies[mesh.triangles[triStart + 1]] - saveVerticies[mesh.triangles[triStart + 1]]).sqrMagnitude < 0.015f)
                    verticies[mesh.triangles[triStart + 1]] += wheelHit.normal * (force * 0.4f);
                if ((verticies[mesh.triangles[triStart + 2]] - saveVerticies[mesh.triangles[triStart + 2]]).sqrMagnitude < 0.015f)
                    verticies[mesh.triangles[triStart + 2]] += wheelHit.normal * (force * 0.4f);

                mesh.vertices = verticies;
                mesh.RecalculateBounds();
                mesh.RecalculateNormals();

                // Clearing then reassigning sharedMesh makes the collider rebuild from the edited
                // vertices.
                meshCollider.sharedMesh = null;
                meshCollider.sharedMesh = mesh;

                force = 0f;

                // Circle Particles
                if (wheel.rpm > 0) {
                    particles.Emit(5);
                }

                particles.transform.eulerAngles = new Vector3(320, particles.transform.eulerAngles.y, particles.transform.eulerAngles.z);
            }

            // Sets inWater and spawns a splash only on the frame the ray first reaches Water.
            if ((inWater = wheelHit.collider.tag == "Water") && !wasInWater) {
                Quaternion rotation = Quaternion.Euler(-90, 0, 0);
                GameObject splash = Instantiate(waterSplashPrefab, wheelHit.point, rotation) as GameObject;
                ParticleSystem newParticles = splash != null ? splash.GetComponent<ParticleSystem>() : null;

                if (newParticles != null)
                    Destroy(newParticles.gameObject, newParticles.duration);

                if (splashSounds.Length > 0) {
                    AudioSource.PlayClipAtPoint(splashSounds[Random.Range(0, splashSounds.Length)], wheelHit.point, 0.3f);
                }
            }
        }
	}
}
