/*
 * Message box kinds, the answers a box can return, and the callback that receives them.
 */
using UnityEngine;

public enum AVMsgBoxType
{
	YES_NO,
	OK,
};

public enum AVMsgBoxResponse
{
	YES,
	NO,
	OK,
};

public delegate void AVMsgBoxHandler( AVMsgBoxResponse response );
