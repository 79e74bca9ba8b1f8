// Warps one eye's camera picture for its lens: a barrel distortion about the lens centre.
Shader "Custom/VRShader" {
	Properties {
		_MainTex ("Camera texture", 2D) = "white" {}
		K0 ("K0", Float) = 1
		K1 ("K1", Float) = 0
		K2 ("K2", Float) = 0
		LensCenter ("Lens centre", Vector) = (0.5, 0.5, 0, 0)
		Scale ("Scale", Vector) = (0.5, 0.5, 0, 0)
		ScaleInverse ("Scale inverse", Vector) = (2, 2, 0, 0)
		BaseLine ("Base line", Float) = 1
		ScreenSizeScale ("Screen size scale", Float) = 1
	}
	SubShader {
		Pass {
			ZTest Always Cull Off ZWrite Off

			CGPROGRAM
			#pragma vertex vert_img
			#pragma fragment frag
			#include "UnityCG.cginc"

			sampler2D _MainTex;
			float K0, K1, K2, BaseLine, ScreenSizeScale;
			float4 LensCenter, Scale, ScaleInverse;

			fixed4 frag (v2f_img i) : SV_Target {
				// BaseLine picks this eye's half of the screen: 1 the left, 0 the right.
				float2 uv = float2(i.uv.x * 2 - (1 - BaseLine), i.uv.y);
				if (uv.x < 0 || uv.x > 1)
					discard;
				float2 theta = (uv - LensCenter.xy) * ScaleInverse.xy;
				float rSq = dot(theta, theta);
				float2 warped = theta * (K0 + K1 * rSq + K2 * rSq * rSq);
				float2 tc = LensCenter.xy + Scale.xy * warped * ScreenSizeScale;
				if (any(tc < 0) || any(tc > 1))
					return fixed4(0, 0, 0, 1);
				return tex2D(_MainTex, tc);
			}
			ENDCG
		}
	}
}
