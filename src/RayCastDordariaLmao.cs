/*
 * Makes a clickable light source: a click traces a bouncing beam once and shows it as a
 * LineRenderer polyline, and a second click hides it. Linery walks the bounces, storing the source
 * and each hit object's position in points and counting them in i. Line hands that count to the
 * LineRenderer. A hit tagged FinalMirror gets ShowcaseScene.OnLighted and is kept so that
 * switching off can call OffLighted on it. Hovering shows the outline, and a repeating call hides
 * it again.
 */
using UnityEngine;

[RequireComponent(typeof(LineRenderer))]
public class RayCastDordariaLmao : MonoBehaviour
{
    public bool gotHitted;
    public bool switchOn;

    private Vector3 inDirection;
    private Vector3 goVector;
    public Vector3[] points;
    private Vector3[] vP;
    private int seg;
    public int i;
    private GameObject finalMirror;
    
    private LineRenderer lineRenderer;
    private Outline outline;
    // Start is called before the first frame update
    void Start()
    {
        switchOn = false;

        // Outline is read from this object, so it needs that component before Start.
        outline = GetComponent<Outline>();
        outline.enabled = false;
        // StopOutline runs every 0.5 seconds, while OnMouseOver re-enables the outline on each
        // frame the cursor is over the collider. The outline therefore turns off within half a
        // second after the cursor leaves.
        InvokeRepeating("StopOutline", 0f, 0.5f);
    }

    private void CastRay()
    {
        Debug.Log("Wassup");
        Linery();

    }

    private void Linery()
    {

        lineRenderer = GetComponent<LineRenderer>();
        i = 0;
        goVector = GetComponent<Transform>().position;
        // Holds the source and up to nine hit points; the trace stops once it is full.
        points = new Vector3[10];
        points[i] = goVector;
        // The first cast has no layer mask, so the nearest collider on any layer starts the chain.
        if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out RaycastHit hitOne, Mathf.Infinity))
        {
            Debug.DrawRay(transform.position, transform.TransformDirection(Vector3.forward) * hitOne.distance, Color.yellow);
            Debug.Log(hitOne.transform.name + "," + hitOne.point);

            Ray ray = new Ray(transform.position, transform.forward);
            inDirection = Vector3.Reflect(ray.direction, hitOne.normal);

            i++;
            // Points record the hit object's transform position rather than the hit point, so the
            // drawn line runs through object origins.
            points[i] = hitOne.transform.position;
            do
            {
                Debug.Log("Henlo");
                // Each bounce casts from the hit object's origin with no layer mask, and the loop
                // ends on a miss or when points is full.
                if (i + 1 < points.Length && Physics.Raycast(hitOne.transform.position, inDirection, out hitOne, Mathf.Infinity))
                {
                    Ray ray1 = new Ray(hitOne.transform.position, inDirection);
                    inDirection = Vector3.Reflect(ray1.direction, hitOne.normal);


                    gotHitted = true;

                    Debug.Log(hitOne.transform.name + "," + hitOne.point);

                    Debug.DrawRay(hitOne.transform.position, inDirection, Color.yellow);

                    i++;
                    points[i] = hitOne.transform.position;

                    if (hitOne.transform.tag == "FinalMirror")
                    {
                        hitOne.transform.GetComponent<ShowcaseScene>().OnLighted();
                        finalMirror = hitOne.transform.gameObject;
                        Debug.Log("Final Mirror");
                    }
                }
                else
                {
                    gotHitted = false;
                    // The extra step on a miss, or once points is full, makes i equal the number of
                    // points written: the source plus every hit.
                    i++;
                    Debug.Log(i);
                }

            } while (gotHitted);
        }

        Line();

    }

    private void Line()
    {
        // Example: source, two hits, then a miss gives i = 3, so the line takes three points; a
        // first cast that misses leaves i = 0 and no positions.
        seg = i;
        vP = new Vector3[points.Length];
        lineRenderer.positionCount = seg;

        for(int q = 0; q < points.Length; q++)
        {
            vP[q] = points[q];
        }

        for (int p = 0; p < seg; p++)
        {
            lineRenderer.SetPositions(vP);
        }

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnMouseDown()
    {
        if (switchOn)
        {
            SwitchOffLightSource();

            if (finalMirror != null)
            {
                finalMirror.GetComponent<ShowcaseScene>().OffLighted();
            }
            finalMirror = null;
        }
        else if (!switchOn)
        {
            SwitchOnLightSource();
        }
    }

    private void OnMouseOver()
    {
        outline.enabled = true;
    }

    void StopOutline()
    {
        outline.enabled = false;
    }

    private void SwitchOnLightSource()
    {
        // Tracing happens once per switch-on; moving the source or the mirrors afterwards leaves
        // the drawn line as it was until it is switched off and on again.
        CastRay();
        lineRenderer.enabled = true;
        switchOn = true;
    }

    private void SwitchOffLightSource()
    {
        lineRenderer.enabled = false;
        switchOn = false;
    }
}
