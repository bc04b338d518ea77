/*
 * Two enums with explicit integer values, so ints cast straight to named members.
 */
using UnityEngine;

public enum AN_CameraCaptureType {

	Thumbnail 		= 0,
	FullSizePhoto 	= 1
}

public enum InstagramPostResult 
{
	RESULT_OK					= 0,
	NO_APPLICATION_INSTALLED 	= 1,
	USER_CANCELLED 				= 2,
	SYSTEM_VERSION_ERROR 		= 3,
	INTERNAL_EXCEPTION 			= 4
}
