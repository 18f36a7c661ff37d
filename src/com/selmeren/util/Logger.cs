using System;
using System.Text;
using System.Collections.Generic;
using com.selmeren.client;
using Code.Plugins.Android;

namespace com.selmeren.util
{
	/// <summary>
	/// 
	/// Simple logger in one static class. Usage:
	///     //call from anywhere
	///     Logger.debug("debug: ", 5, 6, "hello!");
	/// 
	///     //configure in your main class
	///     Logger.setShowDateTimePure(false);
	///     Logger.setAutoflush(true);
	///     Logger.showDateTime(true, "HH:mm:ss:fff");
	///     Logger.setLevel(1); //1 is trace, 2 is debug, 3 is info, 4 is warn, 5 is error, 6 is fatal, 7 is off
	/// 
	/// </summary>
	public class Logger
	{
		/// <summary>
		/// Levels are ordered: a message is logged when its level is at or above the configured
		/// level, so ALL passes everything and OFF passes nothing.
		/// </summary>
		public const int LOG_LEVEL_ALL = 0;
		public const int LOG_LEVEL_TRACE = 1;
		public const int LOG_LEVEL_DEBUG = 2;
		public const int LOG_LEVEL_INFO = 3;
		public const int LOG_LEVEL_WARN = 4;
		public const int LOG_LEVEL_ERROR = 5;
		public const int LOG_LEVEL_FATAL = 6;
		public const int LOG_LEVEL_OFF = 7;

		//MEMBER STATIC VARIABLES

		private static readonly LoggerConfig defaultConfig = new LoggerConfig();
		private static bool showDateTimePure = true;
		private static bool autoflush = false;

		// Date and Time configured to the correct format in the constructor
		private static string dateFormatter = "HH:mm:ss:fff";

		/// <summary>
		/// Holds the last formatted timestamp. Frame-count lines never refresh it, so a timestamp
		/// can be stale until setTime runs again.
		/// </summary>
		private static volatile string currentTime;

		/// <summary>
		/// One buffered entry. The message is fully formatted when logged; printLogLines only
		/// routes it by type and exception.
		/// </summary>
		private class LogLine
		{
			public Exception e { get; private set; }

			public int type { get; private set; }

			public string message { get; private set;}

			public LogLine(int type, Exception e, string message)
			{
				this.e = e;
				this.type = type;
				this.message = message;
			}
		}
		/// <summary>
		/// Lines are only appended by log and drained by printLogLines, both under config.mutex.
		/// Nothing is emitted until printLogLines is called, and autoflush is never read here.
		/// </summary>
		private static readonly List<LogLine> logLines = new List<LogLine>();
		private static readonly StringBuilder logLine = new StringBuilder(256);

		//CONSTRUCTOR
		static Logger()
		{
			DateTime now = DateTime.Now;
			// The trailing space separates the timestamp from the level tag.
			currentTime = now.ToString(dateFormatter) + ' ';
		}

		//STATIC ACCESSORS
		/// <summary>
		/// Log a debug message
		/// </summary>
		public static void debug(params object[] obj)
		{
			if (isDebugEnabled())
			{
				log(LOG_LEVEL_DEBUG, null, obj);
			}
		}

		/// <summary>
		/// Log a debug message with Throwable
		/// </summary>
		public static void debug(Exception throwable, params object[] obj)
		{
			if (isDebugEnabled())
			{
				log(LOG_LEVEL_DEBUG, throwable, obj);
			}
		}

		/// <summary>
		/// Log a Error message
		/// </summary>
		public static void error(params object[] obj)
		{
			if (isErrorEnabled())
			{
				log(LOG_LEVEL_ERROR, null, obj);
			}
		}

		/// <summary>
		/// Log a Error message with Throwable
		/// </summary>
		public static void error(Exception throwable, object obj)
		{
			if (isErrorEnabled())
			{
				log(LOG_LEVEL_ERROR, throwable, obj);
			}
		}

		/// <summary>
		/// Log a Fatal message (error)
		/// </summary>
		public static void fatal(params object[] obj)
		{
			if (isFatalEnabled())
			{
				log(LOG_LEVEL_FATAL, null, obj);
			}
		}

		/// <summary>
		/// Log a Fatal message (error) with Throwable
		/// </summary>
		public static void fatal(Exception throwable, object obj)
		{
			if (isFatalEnabled())
			{
				log(LOG_LEVEL_FATAL, throwable, obj);
			}
		}

		/// <summary>
		/// Log a Info message
		/// </summary>
		public static void info(params object[] obj)
		{
			if (isInfoEnabled())
			{
				log(LOG_LEVEL_INFO, null, obj);
			}
		}

		/// <summary>
		/// Log a Info message with Throwable
		/// </summary>
		public static void info(Exception throwable, params object[] obj)
		{
			if (isInfoEnabled())
			{
				log(LOG_LEVEL_INFO, throwable, obj);
			}
		}

		/// <summary>
		/// Can this log level be logged?
		/// </summary>
		public static bool isDebugEnabled()
		{
			return isLevelEnabled(LOG_LEVEL_DEBUG);
		}

		/// <summary>
		/// Can this log level be logged?
		/// </summary>
		public static bool isErrorEnabled()
		{
			return isLevelEnabled(LOG_LEVEL_ERROR);
		}

		/// <summary>
		/// Can this log level be logged?
		/// </summary>
		public static bool isFatalEnabled()
		{
			return isLevelEnabled(LOG_LEVEL_FATAL);
		}

		/// <summary>
		/// Can this log level be logged?
		/// </summary>
		public static bool isInfoEnabled()
		{
			return isLevelEnabled(LOG_LEVEL_INFO);
		}

		/// <summary>
		/// Can this log level be logged?
		/// </summary>
		private static bool isLevelEnabled(int logLevel)
		{
			// The comparison reads the volatile level without the lock, so a level change takes
			// effect on the next call from any thread.
			return logLevel >= getConfig().currentLogLevel;
		}

		/// <summary>
		/// Can this log level be logged?
		/// </summary>
		public static bool isTraceEnabled()
		{
			return isLevelEnabled(LOG_LEVEL_TRACE);
		}

		/// <summary>
		/// Can this log level be logged?
		/// </summary>
		public static bool isWarnEnabled()
		{
			return isLevelEnabled(LOG_LEVEL_WARN);
		}

		/// <summary>
		/// Emits and clears every buffered line. This is the only place that reaches the device log
		/// and Crashlytics, so unflushed lines are lost if it is never called.
		/// </summary>
		public static void printLogLines()
		{
			LoggerConfig config = getConfig();
			lock (config.mutex)
			{
				for (int i = 0; i < logLines.Count; i++)
				{
					LogLine line = logLines[i];
					string message = line.message;

					// Any line that carries an exception is logged as an error and sent to
					// Crashlytics, whatever its level, and skips the custom exception record
					// below.
					if (line.e != null)
					{
						AndroidUtils.LogError("SelmeRen", message);
						Fabric.Crashlytics.Crashlytics.Log(message);
						continue;
					}

					switch (line.type) {
						// In practice these lines always carry an exception, because log
						// substitutes one for ERROR and FATAL, so this case is only reached for
						// lines added some other way.
						case LOG_LEVEL_ERROR:
						case LOG_LEVEL_FATAL:
							AndroidUtils.LogError("SelmeRen", message);
							Fabric.Crashlytics.Crashlytics.Log(message);
							Fabric.Crashlytics.Crashlytics.RecordCustomException("LogError", message, "EMPTY");
							break;
						case LOG_LEVEL_WARN:
							AndroidUtils.LogWarn("SelmeRen", message);
							Fabric.Crashlytics.Crashlytics.Log(message);
							break;
						default:
							AndroidUtils.LogInfo("SelmeRen", message);
							// Frequent server update messages stay out of Crashlytics, but they
							// still go to the device log.
							if (!message.Contains("S_UPDATE_GAME") && !message.Contains("S_UPDATE_PLAYER") && !message.Contains("S_UPDATE_ROOM_LIST")) {
								// An S_ADD_GAME line is dropped only when it also mentions
								// BasicStateLoading; either marker alone is still sent.
								if (!message.Contains("S_ADD_GAME") || !message.Contains( "BasicStateLoading")) {
									Fabric.Crashlytics.Crashlytics.Log(message);
								}
							}
							break;
					}
				}
				// Clearing inside the lock keeps lines added by other threads during the flush
				// from being dropped unprinted.
				logLines.Clear();
			}
		}

		/// <summary>
		/// Sets the autoflush flag
		/// </summary>
		public static void setAutoflush(bool autoflush)
		{
			Logger.autoflush = autoflush;
		}

		/// <summary>
		/// Sets the currentLogLevel
		/// </summary>
		public static void setLevel(int currentLogLevel)
		{
			LoggerConfig config = getConfig();
			config.currentLogLevel = currentLogLevel;
		}

		/// <summary>
		/// Sets the show date time
		/// 
		/// If this is true we will display a pure datetime and not include 
		/// time since launch before each log message
		/// </summary>
		public static void setShowDateTimePure(bool showDateTimePure)
		{
			Logger.showDateTimePure = showDateTimePure;
		}

		/// <summary>
		/// Determines whether logger will show the date or time
		/// </summary>
		public static void showDateTime(bool flag, string timeFormat = "HH:mm:ss:fff")
		{
			defaultConfig.showDateTime = flag;
			dateFormatter = timeFormat;
			DateTime now = DateTime.Now;
			// Unlike setTime and the static constructor, this adds no trailing space, so the next
			// line has no gap until setTime runs.
			currentTime = now.ToString(dateFormatter);
		}

		public static void SetEnableRemoteLogger(bool enableRemoteLogger) {
			defaultConfig.enableRemoteLogger = enableRemoteLogger;
		}

		/// <summary>
		/// Log a trace message
		/// </summary>
		public static void trace(params object[] obj)
		{
			if (isTraceEnabled())
			{
				log(LOG_LEVEL_TRACE, null, obj);
			}
		}

		/// <summary>
		/// Log a trace message with Throwable
		/// </summary> 
		public static void trace(Exception throwable, object obj)
		{
			if (isTraceEnabled())
			{
				log(LOG_LEVEL_TRACE, throwable, obj);
			}
		}

		/// <summary>
		/// Log a warning message
		/// </summary>
		public static void warn(params object[] obj)
		{
			if (isWarnEnabled())
			{
				log(LOG_LEVEL_WARN, null, obj);
			}
		}

		/// <summary>
		/// Log a warning message with Throwable
		/// </summary>
		public static void warn(Exception throwable, params object[] obj)
		{
			if (isWarnEnabled())
			{
				log(LOG_LEVEL_WARN, throwable, obj);
			}
		}

		public static void setTime() {
			DateTime now = DateTime.Now;
			currentTime = now.ToString(dateFormatter) + ' ';
		}
		//METHODS
		private static LoggerConfig getConfig()
		{
			return defaultConfig;
		}

		/// <summary>
		/// Log a message
		/// </summary>
		private static void log(int type, Exception t, params object[] message)
		{
			LoggerConfig config = getConfig();

			//Show Common Objects As Strings 
			int length = message.Length;
			for (int i = 0; i < length; i++)
				if (message[i] == null)
					message[i] = "null";
				else 
					message[i] = message[i].ToString();

			//Go
			lock (config.mutex)
			{
				logLine.Length = 0;
				// Warnings and above always get a wall-clock timestamp, and so does any line when
				// showDateTime is on. Otherwise the Unity frame number is used, e.g. "[1234] ".
				if (type >= LOG_LEVEL_WARN || config.showDateTime)
				{
                    // With showDateTimePure false, lower levels reuse the last stored time instead
                    // of reading the clock again.
                    if (showDateTimePure || type >= LOG_LEVEL_WARN)
                    {
                        setTime();
                    }
					logLine.Append(currentTime);
				}
				else
				{
					logLine.Append('[').Append(UnityEngine.Time.frameCount).Append("] ");
				}

				switch (type)
				{
					case LOG_LEVEL_TRACE: logLine.Append("[TRC] "); break;
					case LOG_LEVEL_DEBUG: logLine.Append("[DBG] "); break;
					case LOG_LEVEL_INFO: logLine.Append("[INF] "); break;
					case LOG_LEVEL_WARN: logLine.Append("[WRN] "); break;
					case LOG_LEVEL_ERROR:
						// A fresh exception here has no stack trace, but it still routes the line
						// to the error branch of printLogLines.
						t = t ?? new Exception();
						logLine.Append("[ERR] ");
						break;
					case LOG_LEVEL_FATAL:
						t = t ?? new Exception();
						logLine.Append("[FTL] ");
						break;
				}
					
				for (int i = 0; i < message.Length; i++)
				{
					object objectType = message[i];
					// The cast is valid because the loop above turned every element into a string.
					logLine.Append((String)objectType);
				}

				if (t != null)
				{
					logLine.Append(" <");
					logLine.Append(t);
					logLine.Append(">\n");
					logLine.Append(t.StackTrace);
				}

				logLine.Append('\n');
				logLines.Add(new LogLine(type, t, logLine.ToString()));
			}
		}
	}

	/// <summary>
	/// One shared instance holds the settings, and its mutex guards the line buffer and the shared
	/// StringBuilder.
	/// </summary>
	public class LoggerConfig
	{
		//MEMBER VARIABLES
		public readonly object mutex = new object();
		public volatile bool showDateTime = false;
		public volatile int currentLogLevel = Logger.LOG_LEVEL_INFO;
		public int logFileId = 0;
		public volatile bool enableRemoteLogger = true;
	}
}
