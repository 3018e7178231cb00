/*
 * In Start, creates a child orthographic camera. It renders only the ShadowCaster layer, using a
 * replacement shader, into a screen-sized RenderTexture cleared to transparent black. A Projector
 * on the same object copies that frustum and projects a material sampling the texture onto the
 * ShadowReceiver layer only. Every frame, Update sends the camera's projection and view matrices
 * to that material and moves the camera to a fixed offset from the Player-tagged object. Update
 * depends on Start, because SetShader reads ca_Shadow and projector.
 */
using UnityEngine;

public class ShadowCamera : MonoBehaviour
{

    private Camera ca_Shadow;

    private Transform tr_Camera;
    private RenderTexture rt_Depth;

    private Transform tr_FollowPlayer;
    private Projector projector;

    Vector3 vec3_FollowForward;

    /// <summary>
    /// Caches the Player-tagged transform once it is found. While no such object exists, the search
    /// repeats on every access and FnPlayerFollow does nothing.
    /// </summary>
    Transform Tr_FollowPlayer
    {
        get
        {
            if (tr_FollowPlayer == null)
            {
                GameObject playerObj = GameObject.FindGameObjectWithTag("Player");

                if (playerObj != null)
                {
                    tr_FollowPlayer = playerObj.transform;
                }
            }
            return tr_FollowPlayer;
        }
    }

    // Use this for initialization
    void Start()
    {
        // World-space offset from the player, kept by FnPlayerFollow every frame.
        vec3_FollowForward = new Vector3(-5, 10, 8);

        GameObject cameraObj = new GameObject("Shadow Camera");
        cameraObj.transform.SetParent(transform);
        cameraObj.transform.localPosition = Vector3.zero;
        cameraObj.transform.localScale = Vector3.one;
        cameraObj.transform.localRotation = Quaternion.identity;
        tr_Camera = cameraObj.transform;

        // The size is read once, so later screen-size changes do not resize the texture. A depth
        // argument of 0 requests no depth buffer.
        rt_Depth = new RenderTexture(Screen.width, Screen.height, 0, RenderTextureFormat.ARGB32);
        rt_Depth.filterMode = FilterMode.Bilinear;

        ca_Shadow = cameraObj.AddComponent<Camera>();

        ca_Shadow.orthographic = true;
        ca_Shadow.orthographicSize = 12;

        ca_Shadow.cullingMask = LayerMask.GetMask("ShadowCaster");

        ca_Shadow.clearFlags = CameraClearFlags.SolidColor;

        // Zero alpha means areas with no shadow caster stay transparent in the texture.
        ca_Shadow.backgroundColor = new Color(0, 0, 0, 0);

        ca_Shadow.targetTexture = rt_Depth;

        ca_Shadow.SetReplacementShader(Shader.Find("Lorsafen/ShaderReplace"), "RenderType");


        // Renders once immediately. The camera component stays enabled, so it also renders into
        // rt_Depth every frame.
        ca_Shadow.Render();


        projector = cameraObj.AddComponent<Projector>();

        // Every frustum setting is copied from the camera, so the projected area matches what was
        // rendered into the texture.
        projector.nearClipPlane = ca_Shadow.nearClipPlane;

        projector.farClipPlane = ca_Shadow.farClipPlane;

        projector.fieldOfView = ca_Shadow.fieldOfView;

        projector.aspectRatio = ca_Shadow.aspect;

        projector.orthographic = ca_Shadow.orthographic;

        projector.orthographicSize = ca_Shadow.orthographicSize;

        projector.material = new Material(Shader.Find("Lorsafen/ShadowProjector"));

        // Inverting the mask makes the projector skip every layer except ShadowReceiver.
        projector.ignoreLayers = ~LayerMask.GetMask("ShadowReceiver");

        projector.material.SetTexture("_ShadowTex", rt_Depth);

        SetShader();
    }

    // Update is called once per frame
    void Update()
    {
        SetShader();
        FnPlayerFollow();
    }

    void SetShader()
    {

        Matrix4x4 worldToClipMatrix = GL.GetGPUProjectionMatrix(ca_Shadow.projectionMatrix, false) * ca_Shadow.worldToCameraMatrix;
        // GetGPUProjectionMatrix adjusts the projection for the active graphics API. The
        // projection and view matrices go to the material as two separate properties.
        projector.material.SetMatrix("_ProjCamera_Matrix", GL.GetGPUProjectionMatrix(ca_Shadow.projectionMatrix, false));

        projector.material.SetMatrix("_Wrold2Camera_Matrix", ca_Shadow.worldToCameraMatrix);
    }

    #region 阴影相机跟随

    void FnPlayerFollow()
    {
        if (Tr_FollowPlayer == null)
        {
            return;
        }

        // Only the position follows the player. The rotation stays the parent's, since the local
        // rotation was set to identity in Start.
        tr_Camera.position = vec3_FollowForward + Tr_FollowPlayer.position;

    }
    #endregion
}
