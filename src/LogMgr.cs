/*
 * Collects every Unity log message, possibly from other threads, into queues. On each tick it
 * hands every line to the registered string callbacks, and each error, with its stack trace, to
 * the single error callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LogMgr : ITick
{
	private static LogMgr _inst;

	private List<Action<string>> callbacks = new List<Action<string>>();
	private LuaHelper.CECCallBack errorCallback;

	//日志可能来自网络等其他线程, 先入队, 在主线程的Update里分发
	private Queue<string> logQueue = new Queue<string>();
	private Queue<string> errorQueue = new Queue<string>();

	public static LogMgr Inst
	{
		get
		{
			if (_inst == null) {
				_inst = new LogMgr();
			}
			return _inst;
		}
	}

	public LogMgr ()
	{
	}

	//重新进入游戏时再次调用, 挂到新场景的TickMgr上
	public void Init()
	{
		// Removing the handler before adding it stops a repeated Init from subscribing it twice.
		Application.logMessageReceivedThreaded -= OnLogMessage;
		Application.logMessageReceivedThreaded += OnLogMessage;
		TickMgr.Inst.AddTick(this);
	}

	public void Dispose()
	{
		Application.logMessageReceivedThreaded -= OnLogMessage;
		TickMgr.Inst.RemoveTick(this);
		lock (logQueue) {
			logQueue.Clear();
			errorQueue.Clear();
		}
		callbacks.Clear();
		errorCallback = null;
	}

	public void AddCallback(Action<string> callback)
	{
		if (!callbacks.Contains(callback)) {
			callbacks.Add(callback);
		}
	}

	public void RemoveCallBack(Action<string> callback)
	{
		callbacks.Remove(callback);
	}

	//错误收集, 由脚本上报
	public void RegisterErrorCallback(LuaHelper.CECCallBack callback)
	{
		errorCallback = callback;
	}

	public void OnScriptException(string msg)
	{
		Debug.LogError(msg);
	}

	void OnLogMessage(string condition, string stackTrace, LogType type)
	{
		string line = condition;
		// Error, Exception and Assert lines carry the stack trace and go to both queues.
		bool isError = type == LogType.Error || type == LogType.Exception || type == LogType.Assert;
		if (isError) {
			line = condition + "\n" + stackTrace;
		}
		// One lock on logQueue guards both queues, so a line and its error copy are queued
		// together.
		lock (logQueue) {
			logQueue.Enqueue(line);
			if (isError) {
				errorQueue.Enqueue(line);
			}
		}
	}

	public void Update(int count, float deltaTime)
	{
		string[] lines;
		string[] errors;
		// The queues are copied and emptied under the lock and delivered after it is released. A
		// callback that logs therefore adds its line for the next Update instead of blocking.
		lock (logQueue) {
			lines = logQueue.ToArray();
			errors = errorQueue.ToArray();
			logQueue.Clear();
			errorQueue.Clear();
		}
		foreach (string line in lines) {
			foreach (Action<string> callback in callbacks.ToArray()) {
				callback(line);
			}
		}
		if (errorCallback != null) {
			foreach (string error in errors) {
				errorCallback(error);
			}
		}
	}
}
