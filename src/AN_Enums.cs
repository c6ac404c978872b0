/// <summary>
/// Plain enums for in-app purchase kinds, plus-button annotation and size, event stages, license
/// check results, push service choice, permission state and camera capture type. Several pin
/// explicit values, so renumbering or reordering them changes what any stored or passed integer
/// means.
/// </summary>
public enum AN_Bool : int {
    Yes = 0, No = 1
}

public enum AN_InAppType {
    Consumable,
    NonConsumable,
    Subscription 
}

public enum AN_PlusBtnAnnotation {
	ANNOTATION_NONE 	= 0,
	ANNOTATION_BUBBLE 	= 1, 
	ANNOTATION_INLINE 	= 2
};

public enum AN_PlusBtnSize {
	SIZE_SMALL 		= 0,
	SIZE_MEDIUM 	= 1,
	SIZE_TALL 		= 2,
	SIZE_STANDARD 	= 3
};

public enum AN_SoomlaEventType {
	
	SOOMLA_EVENT_STARTED 	= 1,
	SOOMLA_EVENT_FINISHED	= 2,
	SOOMLA_EVENT_CNACELED 	= 3,
	SOOMLA_EVENT_FAILED		= 4
	
}

/// <summary>
/// Results run 0 to 2 and error codes 3 to 9, one value each with no gaps.
/// </summary>
public enum AN_LicenseRequestResult  {
    RESULT_LICENSED 			= 0x0,
    RESULT_RETRY 				= 0x1, 
    RESULT_NOT_LICENSED 		= 0x2,
    ERROR_CHECK_IN_PROGRESS  	= 3,
    ERROR_INVALID_PACKAGE_NAME 	= 4,
    ERROR_INVALID_PUBLIC_KEY 	=  5,
    ERROR_MISSING_PERMISSION 	=  6,
    ERROR_NON_MATCHING_UID		= 7,
    ERROR_NOT_MARKET_MANAGED	= 8, 
    ERROR_UNKNOWN 				= 9
}

public enum AN_PushNotificationService {
    Google,
    OneSignal,
    Parse,
}

public enum AN_PermissionState {
    PERMISSION_GRANTED = 0,
    PERMISSION_DENIED = -1
}

public enum AN_CameraCaptureType {
    Thumbnail,
    FullSizePhoto,
}
