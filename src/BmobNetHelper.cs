/*
 * Declares an empty class alongside the Bmob SDK namespace imports.
 */
using cn.bmob.io;
using cn.bmob.json;
using cn.bmob.tools;
using cn.bmob.api;
using cn.bmob.http;
using cn.bmob.config;
using cn.bmob.response;
using cn.bmob.exception;

public class BmobNetHelper
{

}
