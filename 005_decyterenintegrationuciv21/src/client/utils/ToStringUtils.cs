/*
 * Turns the map- and list-shaped data of the call, fax, voicemail, mailbox and redirect interfaces
 * into readable text, either as a bracketed one-line summary or as a fixed-width table. Maps are
 * read with keys taken from an enum constant's name(), so a map must use exactly those strings as
 * keys. A missing key reads as null and prints as the text null. The table methods share one
 * layout: separator, header row, separator, one row per element, closing separator. The class
 * holds no state, so its static methods can be called in any order.
 */
using System;
using System.Text;

namespace de.cyteren.integration.uci.v21.client.utils
{
	/// <summary>
	/// Only static helpers; the private constructor below stops instances from being made.
	/// </summary>
	public class ToStringUtils : global::java.lang.Object
	{
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			49, 102, 255, 160, 134, 71
		})]
		[global::IKVM.Attributes.Signature("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;)Ljava/lang/String;")]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string callPropertiesToString(global::java.util.Map callProperties)
		{
			// Produces a one-line summary such as [callId=7, callState=ringing, timestamp=...,
			// callerNumber=..., callerName=..., calledNumber=..., calledName=...]. The labels are
			// fixed literals, while the values come from the v20 CallProperties key names.
			global::java.lang.StringBuilder stringBuilder = new global::java.lang.StringBuilder();
			// Each get result is appended as an Object, so a value that is not a string prints
			// through its toString, and an absent key prints as null instead of failing.
			stringBuilder.append("[callId=").append(callProperties.get(global::de.cyteren.integration.uci.v20.CallProperties.id.name())).append(", callState=").append(callProperties.get(global::de.cyteren.integration.uci.v20.CallProperties.state.name())).append(", timestamp=").append(callProperties.get(global::de.cyteren.integration.uci.v20.CallProperties.timestamp.name())).append(", callerNumber=").append(callProperties.get(global::de.cyteren.integration.uci.v20.CallProperties.callerNumber.name())).append(", callerName=").append(callProperties.get(global::de.cyteren.integration.uci.v20.CallProperties.callerName.name())).append(", calledNumber=").append(callProperties.get(global::de.cyteren.integration.uci.v20.CallProperties.calledNumber.name())).append(", calledName=").append(callProperties.get(global::de.cyteren.integration.uci.v20.CallProperties.calledName.name())).append("]");
			return stringBuilder.toString();
		}

		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			62, 102, 191, 74
		})]
		[global::IKVM.Attributes.Signature("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;)Ljava/lang/String;")]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string faxPropertiesToString(global::java.util.Map faxProperties)
		{
			// Same bracketed summary as for calls, but only with id, state and timestamp, looked
			// up through the v20 FaxProperties key names.
			global::java.lang.StringBuilder stringBuilder = new global::java.lang.StringBuilder();
			stringBuilder.append("[faxId=").append(faxProperties.get(global::de.cyteren.integration.uci.v20.FaxProperties.id.name())).append(", faxState=").append(faxProperties.get(global::de.cyteren.integration.uci.v20.FaxProperties.state.name())).append(", timestamp=").append(faxProperties.get(global::de.cyteren.integration.uci.v20.FaxProperties.timestamp.name())).append("]");
			return stringBuilder.toString();
		}

		[global::IKVM.Attributes.LineNumberTable(45)]
		[global::IKVM.Attributes.Signature("(Ljava/util/List<Ljava/lang/String;>;)Ljava/lang/String;")]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string callIdsToString(global::java.util.List callIds)
		{
			// Call ids have no extra formatting, so the shared list formatter gives e.g. [c1, c2].
			return global::de.cyteren.integration.uci.v21.client.utils.ToStringUtils.listToString(callIds);
		}

		[global::IKVM.Attributes.LineNumberTable(50)]
		[global::IKVM.Attributes.Signature("(Ljava/util/List<Ljava/lang/String;>;)Ljava/lang/String;")]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string phoneIdsToString(global::java.util.List phoneIds)
		{
			// Phone ids use the same comma-joined, bracketed form as call ids.
			return global::de.cyteren.integration.uci.v21.client.utils.ToStringUtils.listToString(phoneIds);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			5, 102, 108, 223, 
			57, 108, 158, 255, 
			92, 71, 108
		})]
		[global::IKVM.Attributes.Signature("(Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;)Ljava/lang/String;")]
		public static string callListToString(global::java.util.List callList)
		{
			// The separator's dash runs are 20, 11, 18, 18 and 9 characters long, matching the
			// column widths of 19, 9, 16, 16 and 8 plus the padding around each " | ".
			global::java.lang.StringBuilder stringBuilder = new global::java.lang.StringBuilder();
			stringBuilder.append("--------------------+-----------+------------------+------------------+---------\n");
			// In %1$19.19s, the width pads a value to at least 19 characters on the left and the
			// precision cuts it to at most 19. Every cell is therefore exactly its column width.
			// Example: the header name callerNumber (12 chars) in %16.16s gets 4 leading spaces.
			stringBuilder.append(global::java.lang.String.format("%1$19.19s | %2$9.9s | %3$16.16s | %4$16.16s | %5$8.8s\n", new object[]
			{
				global::de.cyteren.integration.uci.v21.CallListEntryProperties.startTime.name(),
				global::de.cyteren.integration.uci.v21.CallListEntryProperties.direction.name(),
				global::de.cyteren.integration.uci.v21.CallListEntryProperties.callerNumber.name(),
				global::de.cyteren.integration.uci.v21.CallListEntryProperties.calledNumber.name(),
				global::de.cyteren.integration.uci.v21.CallListEntryProperties.duration.name()
			}));
			stringBuilder.append("--------------------+-----------+------------------+------------------+---------\n");
			// An empty list yields only the header between its separators plus the closing
			// separator. Each element must be a Map, or the cast below throws ClassCastException.
			global::java.util.Iterator iterator = callList.iterator();
			while (iterator.hasNext())
			{
				global::java.util.Map map = (global::java.util.Map)iterator.next();
				// The duration cell is %4.4s plus " sec", 8 characters in total, the same width as
				// the header's %8.8s. A duration of 12345 would be cut to "1234 sec", so longer
				// values lose their trailing digits.
				stringBuilder.append(global::java.lang.String.format("%1$19.19s | %2$9.9s | %3$16.16s | %4$16.16s | %5$4.4s sec\n", new object[]
				{
					map.get(global::de.cyteren.integration.uci.v21.CallListEntryProperties.startTime.name()),
					map.get(global::de.cyteren.integration.uci.v21.CallListEntryProperties.direction.name()),
					map.get(global::de.cyteren.integration.uci.v21.CallListEntryProperties.callerNumber.name()),
					map.get(global::de.cyteren.integration.uci.v21.CallListEntryProperties.calledNumber.name()),
					map.get(global::de.cyteren.integration.uci.v21.CallListEntryProperties.duration.name())
				}));
			}
			stringBuilder.append("--------------------+-----------+------------------+------------------+---------\n");
			return stringBuilder.toString();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			27, 102, 108, 223, 
			57, 108, 158, 255, 
			92, 71, 108
		})]
		[global::IKVM.Attributes.Signature("(Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;)Ljava/lang/String;")]
		public static string faxListToString(global::java.util.List faxList)
		{
			// The fax table uses the same layout with widths 19, 8, 16, 16 and 9. The last column
			// shows the isPartial value as text, e.g. true or false.
			global::java.lang.StringBuilder stringBuilder = new global::java.lang.StringBuilder();
			stringBuilder.append("--------------------+----------+------------------+------------------+----------\n");
			stringBuilder.append(global::java.lang.String.format("%1$19.19s | %2$8.8s | %3$16.16s | %4$16.16s | %5$9.9s\n", new object[]
			{
				global::de.cyteren.integration.uci.v21.FaxListEntryProperties.receptionTime.name(),
				global::de.cyteren.integration.uci.v21.FaxListEntryProperties.folder.name(),
				global::de.cyteren.integration.uci.v21.FaxListEntryProperties.callerNumber.name(),
				global::de.cyteren.integration.uci.v21.FaxListEntryProperties.calledNumber.name(),
				global::de.cyteren.integration.uci.v21.FaxListEntryProperties.isPartial.name()
			}));
			stringBuilder.append("--------------------+----------+------------------+------------------+----------\n");
			global::java.util.Iterator iterator = faxList.iterator();
			while (iterator.hasNext())
			{
				global::java.util.Map map = (global::java.util.Map)iterator.next();
				// Row format matches the header exactly, so values such as a long folder name are
				// cut to 8 characters rather than shifting later columns.
				stringBuilder.append(global::java.lang.String.format("%1$19.19s | %2$8.8s | %3$16.16s | %4$16.16s | %5$9.9s\n", new object[]
				{
					map.get(global::de.cyteren.integration.uci.v21.FaxListEntryProperties.receptionTime.name()),
					map.get(global::de.cyteren.integration.uci.v21.FaxListEntryProperties.folder.name()),
					map.get(global::de.cyteren.integration.uci.v21.FaxListEntryProperties.callerNumber.name()),
					map.get(global::de.cyteren.integration.uci.v21.FaxListEntryProperties.calledNumber.name()),
					map.get(global::de.cyteren.integration.uci.v21.FaxListEntryProperties.isPartial.name())
				}));
			}
			stringBuilder.append("--------------------+----------+------------------+------------------+----------\n");
			return stringBuilder.toString();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			86, 102, 108, 223, 
			65, 108, 158, 255, 
			111, 72, 108
		})]
		[global::IKVM.Attributes.Signature("(Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;)Ljava/lang/String;")]
		public static string redirectSettingsToString(global::java.util.List redirectSettings)
		{
			// The redirect table has six columns of widths 7, 16, 11, 15, 7 and 9.
			global::java.lang.StringBuilder stringBuilder = new global::java.lang.StringBuilder();
			stringBuilder.append("--------+------------------+-------------+-----------------+---------+----------\n");
			// The third header is the literal dest.Type rather than an enum name, while the rows
			// read that column from the destinationType key.
			stringBuilder.append(global::java.lang.String.format("%1$7.7s | %2$16.16s | %3$11.11s | %4$15.15s | %5$7.7s | %6$9.9s\n", new object[]
			{
				global::de.cyteren.integration.uci.v21.RedirectSettingProperties.type.name(),
				global::de.cyteren.integration.uci.v21.RedirectSettingProperties.calledNumber.name(),
				"dest.Type",
				global::de.cyteren.integration.uci.v21.RedirectSettingProperties.destination.name(),
				global::de.cyteren.integration.uci.v21.RedirectSettingProperties.timeout.name(),
				global::de.cyteren.integration.uci.v21.RedirectSettingProperties.isEnabled.name()
			}));
			stringBuilder.append("--------+------------------+-------------+-----------------+---------+----------\n");
			global::java.util.Iterator iterator = redirectSettings.iterator();
			while (iterator.hasNext())
			{
				global::java.util.Map map = (global::java.util.Map)iterator.next();
				// Timeout is %3.3s plus " sec", 7 characters, which matches the header's %7.7s. A
				// timeout of 1200 would show as "120 sec", so values above three digits print
				// misleadingly.
				stringBuilder.append(global::java.lang.String.format("%1$7.7s | %2$16.16s | %3$11.11s | %4$15.15s | %5$3.3s sec | %6$9.9s\n", new object[]
				{
					map.get(global::de.cyteren.integration.uci.v21.RedirectSettingProperties.type.name()),
					map.get(global::de.cyteren.integration.uci.v21.RedirectSettingProperties.calledNumber.name()),
					map.get(global::de.cyteren.integration.uci.v21.RedirectSettingProperties.destinationType.name()),
					map.get(global::de.cyteren.integration.uci.v21.RedirectSettingProperties.destination.name()),
					map.get(global::de.cyteren.integration.uci.v21.RedirectSettingProperties.timeout.name()),
					map.get(global::de.cyteren.integration.uci.v21.RedirectSettingProperties.isEnabled.name())
				}));
			}
			stringBuilder.append("--------+------------------+-------------+-----------------+---------+----------\n");
			return stringBuilder.toString();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;)Ljava/lang/String;")]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			109, 102, 108, 123, 
			127, 2, 123, 127, 
			2, 123, 127, 2, 
			123, 127, 2, 123, 
			127, 2, 123, 127, 
			2
		})]
		public static string redirectSettingToString(global::java.util.Map redirectSetting)
		{
			// Writes each property as name=value in a fixed order: type, calledNumber,
			// destinationType, destination, timeout, isEnabled. The result is wrapped in brackets
			// and comma-separated, e.g. [type=..., calledNumber=..., ..., isEnabled=true].
			global::java.lang.StringBuilder stringBuilder = new global::java.lang.StringBuilder();
			stringBuilder.append("[");
			stringBuilder.append(global::de.cyteren.integration.uci.v21.RedirectSettingProperties.type.name()).append("=");
			stringBuilder.append(redirectSetting.get(global::de.cyteren.integration.uci.v21.RedirectSettingProperties.type.name())).append(", ");
			stringBuilder.append(global::de.cyteren.integration.uci.v21.RedirectSettingProperties.calledNumber.name()).append("=");
			stringBuilder.append(redirectSetting.get(global::de.cyteren.integration.uci.v21.RedirectSettingProperties.calledNumber.name())).append(", ");
			stringBuilder.append(global::de.cyteren.integration.uci.v21.RedirectSettingProperties.destinationType.name()).append("=");
			stringBuilder.append(redirectSetting.get(global::de.cyteren.integration.uci.v21.RedirectSettingProperties.destinationType.name())).append(", ");
			stringBuilder.append(global::de.cyteren.integration.uci.v21.RedirectSettingProperties.destination.name()).append("=");
			stringBuilder.append(redirectSetting.get(global::de.cyteren.integration.uci.v21.RedirectSettingProperties.destination.name())).append(", ");
			stringBuilder.append(global::de.cyteren.integration.uci.v21.RedirectSettingProperties.timeout.name()).append("=");
			stringBuilder.append(redirectSetting.get(global::de.cyteren.integration.uci.v21.RedirectSettingProperties.timeout.name())).append(", ");
			stringBuilder.append(global::de.cyteren.integration.uci.v21.RedirectSettingProperties.isEnabled.name()).append("=");
			stringBuilder.append(redirectSetting.get(global::de.cyteren.integration.uci.v21.RedirectSettingProperties.isEnabled.name())).append("]");
			return stringBuilder.toString();
		}

		/// <summary>
		/// Private so the class is used only through its static methods.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159, 166, 134
		})]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private ToStringUtils()
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			160, 64, 102, 108, 
			223, 57, 108, 158, 
			255, 92, 71, 108
		})]
		[global::IKVM.Attributes.Signature("(Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/Object;>;>;)Ljava/lang/String;")]
		public static string voicemailListToString(global::java.util.List voicemailList)
		{
			// The voicemail table uses the shared layout with widths 19, 8, 16, 17 and 8. The
			// fourth column is one wider than the other number columns to hold mailboxName.
			global::java.lang.StringBuilder stringBuilder = new global::java.lang.StringBuilder();
			stringBuilder.append("--------------------+----------+------------------+-------------------+---------\n");
			stringBuilder.append(global::java.lang.String.format("%1$19.19s | %2$8.8s | %3$16.16s | %4$17.17s | %5$8.8s\n", new object[]
			{
				global::de.cyteren.integration.uci.v21.VoicemailListEntryProperties.startTime.name(),
				global::de.cyteren.integration.uci.v21.VoicemailListEntryProperties.folder.name(),
				global::de.cyteren.integration.uci.v21.VoicemailListEntryProperties.callerNumber.name(),
				global::de.cyteren.integration.uci.v21.VoicemailListEntryProperties.mailboxName.name(),
				global::de.cyteren.integration.uci.v21.VoicemailListEntryProperties.duration.name()
			}));
			stringBuilder.append("--------------------+----------+------------------+-------------------+---------\n");
			global::java.util.Iterator iterator = voicemailList.iterator();
			while (iterator.hasNext())
			{
				global::java.util.Map map = (global::java.util.Map)iterator.next();
				// Duration gets the same 4-character cut plus " sec" as in the call list, keeping
				// the row aligned with the 8-wide header.
				stringBuilder.append(global::java.lang.String.format("%1$19.19s | %2$8.8s | %3$16.16s | %4$17.17s | %5$4.4s sec\n", new object[]
				{
					map.get(global::de.cyteren.integration.uci.v21.VoicemailListEntryProperties.startTime.name()),
					map.get(global::de.cyteren.integration.uci.v21.VoicemailListEntryProperties.folder.name()),
					map.get(global::de.cyteren.integration.uci.v21.VoicemailListEntryProperties.callerNumber.name()),
					map.get(global::de.cyteren.integration.uci.v21.VoicemailListEntryProperties.mailboxName.name()),
					map.get(global::de.cyteren.integration.uci.v21.VoicemailListEntryProperties.duration.name())
				}));
			}
			stringBuilder.append("--------------------+----------+------------------+-------------------+---------\n");
			return stringBuilder.toString();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			71, 107, 142, 127, 
			8, 142, 236, 59, 
			230, 72, 108
		})]
		[global::IKVM.Attributes.Signature("(Ljava/util/List<Ljava/util/Map<Ljava/lang/String;Ljava/lang/String;>;>;)Ljava/lang/String;")]
		public static string mailboxesToString(global::java.util.List mailboxes)
		{
			// Lists only the name value of each mailbox map, e.g. two mailboxes give [Main,
			// Sales], and an empty list gives [].
			global::java.lang.StringBuilder stringBuilder = new global::java.lang.StringBuilder("[");
			int index = 0;
			while (index < mailboxes.size())
			{
				// The name value is cast to string, so a non-string value throws
				// ClassCastException. A missing name appends the text null.
				stringBuilder.append((string)((global::java.util.Map)mailboxes.get(index)).get(global::de.cyteren.integration.uci.v21.MailboxProperties.name.name()));
				// The separator goes only between entries: it is skipped when index is the last
				// position, size()-1. A one-element list therefore prints with no comma.
				if (index < mailboxes.size() - 1)
				{
					stringBuilder.append(", ");
				}
				index++;
			}
			stringBuilder.append("]");
			return stringBuilder.toString();
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159, 172, 107, 142, 
			115, 142, 236, 59, 
			230, 72, 108
		})]
		[global::IKVM.Attributes.Signature("(Ljava/util/List<Ljava/lang/String;>;)Ljava/lang/String;")]
		public static string listToString(global::java.util.List list)
		{
			// Joins the elements in list order inside brackets, e.g. ["a","b","c"] gives [a, b, c]
			// and an empty list gives [].
			global::java.lang.StringBuilder stringBuilder = new global::java.lang.StringBuilder("[");
			int index = 0;
			while (index < list.size())
			{
				// Each element is cast to string, so a list holding other types throws
				// ClassCastException. A null element appends the text null.
				stringBuilder.append((string)list.get(index));
				// Writing ", " only before a later element avoids a trailing separator without
				// trimming the builder afterwards.
				if (index < list.size() - 1)
				{
					stringBuilder.append(", ");
				}
				index++;
			}
			stringBuilder.append("]");
			return stringBuilder.toString();
		}
	}
}
