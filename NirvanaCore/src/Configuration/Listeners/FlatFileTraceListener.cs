using System;
using System.Diagnostics;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration.ObjectBuilder;
using Microsoft.Practices.EnterpriseLibrary.Logging.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Logging.Formatters;
using Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using System.Configuration;
using Nirvana.Core.Common;
using Common = Nirvana.Core.Common;

namespace Nirvana.Core.Configuration.Listeners
{
	/// <summary>
	/// Configuration settings for Flat File Trace Listener.
	/// </summary>
	// See http://msdn.microsoft.com/library/default.asp?url=/library/en-us/dnpag2/html/CSFLALExtensibility.asp
	// Extending the logging block, contains some examples of how to do this.
	[AssemblerAttribute(typeof(FlatFileTraceListenerAssembler))]
	public class FlatFileTraceListenerData : TraceListenerData
	{
		/// <summary>
		/// Xml attribute name for the <see cref="FileName"/> property.
		/// </summary>
		private const string _fileNameProperty = "fileName";

		/// <summary>
		/// Xml attribute name for the <see cref="Footer"/> property.
		/// </summary>
		private const string _footerProperty = "footer";

		/// <summary>
		/// Xml attribute name for the <see cref="Formatter"/> property.
		/// </summary>
		private const string _formatterNameProperty = "formatter";

		/// <summary>
		/// Xml attribute name for the <see cref="Header"/> property.
		/// </summary>
		private const string _headerProperty = "header";

		/// <summary>
		/// Creates a new instance of <see cref="FlatFileTraceListenerData"/>.
		/// </summary>
		public FlatFileTraceListenerData()
		{ }

		/// <summary>
		/// Creates a new instance of <see cref="FlatFileTraceListenerData"/> with a file name and formatter name.
		/// </summary>
		/// <param name="fileName">File to write to.</param>
		/// <param name="formatterName">Name of the <see cref="ILogFormatter"/> to use.</param>
		public FlatFileTraceListenerData(string fileName, string formatterName)
			: this("unnamed", fileName, formatterName)
		{ }

		/// <summary>
		/// Creates a new instance of <see cref="FlatFileTraceListenerData"/> with a name, file name, and formatter name.
		/// </summary>
		/// <param name="name">Name of the the <see cref="FlatFileTraceListenerData"/>.</param>
		/// <param name="fileName">File to write to.</param>
		/// <param name="formatterName">Name of the <see cref="ILogFormatter"/> to use.</param>
		public FlatFileTraceListenerData(string name, string fileName, string formatterName)
			: this(name, typeof(FlatFileTraceListener), fileName, formatterName)
		{ }

		/// <summary>
		/// Creates a new instance of <see cref="FlatFileTraceListenerData"/> with all the info.
		/// </summary>
		/// <param name="name">Name of the the <see cref="FlatFileTraceListenerData"/>.</param>
		/// <param name="fileName">File to write to.</param>
		/// <param name="header">Header text.</param>
		/// <param name="footer">Footer text.</param>
		/// <param name="formatterName">Name of the <see cref="ILogFormatter"/> to use.</param>
		public FlatFileTraceListenerData(string name, string fileName, string header, string footer, string formatterName)
			: this(name, fileName, header, footer, formatterName, TraceOptions.None)
		{ }

		/// <summary>
		/// Creates a new instance of <see cref="FlatFileTraceListenerData"/> with all the info.
		/// </summary>
		/// <param name="name">Name of the the <see cref="FlatFileTraceListenerData"/>.</param>
		/// <param name="fileName">File to write to.</param>
		/// <param name="header">Header text.</param>
		/// <param name="footer">Footer text.</param>
		/// <param name="formatterName">Name of the <see cref="ILogFormatter"/> to use.</param>
		/// <param name="traceOutputOptions">The <see cref="TraceOptions"/> to apply.</param>
		public FlatFileTraceListenerData(string name, string fileName, string header, string footer, string formatterName, TraceOptions traceOutputOptions)
			: this(name, typeof(FlatFileTraceListener), fileName, formatterName, traceOutputOptions)
		{
			// Header and Footer are set only by this constructor chain. The shorter constructors
			// leave both attributes unset, since the configuration marks them as not required.
			Header = header;
			Footer = footer;
		}

		/// <summary>
		/// Creates a new instance of <see cref="FlatFileTraceListenerData"/> with a name, type, file name, and formatter name.
		/// </summary>
		/// <param name="name">Name of the the <see cref="FlatFileTraceListenerData"/>.</param>
		/// <param name="listenerType">Type of the <see cref="FlatFileTraceListener"/>.</param>
		/// <param name="fileName">File to write to.</param>
		/// <param name="formatterName">Name of the <see cref="ILogFormatter"/> to use.</param>
		public FlatFileTraceListenerData(string name, Type listenerType, string fileName, string formatterName)
			: this(name, listenerType, fileName, formatterName, TraceOptions.None)
		{ }

		/// <summary>
		/// Creates a new instance of <see cref="FlatFileTraceListenerData"/> with a name, type, file name, and formatter name.
		/// </summary>
		/// <param name="name">Name of the the <see cref="FlatFileTraceListenerData"/>.</param>
		/// <param name="listenerType">Type of the <see cref="FlatFileTraceListener"/>.</param>
		/// <param name="fileName">File to write to.</param>
		/// <param name="formatterName">Name of the <see cref="ILogFormatter"/> to use.</param>
		/// <param name="traceOutputOptions">The <see cref="TraceOptions"/> to apply.</param>
		public FlatFileTraceListenerData(string name, Type listenerType, string fileName, string formatterName, TraceOptions traceOutputOptions)
			: base(name, listenerType, traceOutputOptions)
		{
			// The value is stored in the configuration element, but reading FileName still prefers
			// Tracing.TraceFileName when that is set.
			FileName = fileName;
			Formatter = formatterName;
		}

		/// <summary>
		/// Gets or sets the file name. A trace file name set on the tracing
		/// component takes precedence over the configured one.
		/// </summary>
		[ConfigurationProperty(_fileNameProperty, IsRequired = true)]
		public string FileName
		{
			get
			{
				// A non-empty Tracing.TraceFileName overrides the configured file name, so this
				// getter can return a different value than the setter stored. The configured
				// attribute is used only when the tracing name is empty. Tracing.TraceFileName
				// must not be null, because its Length is read.
				if (Tracing.TraceFileName.Length == 0)
				{
					return ((string)this[_fileNameProperty]);
				}
				return (Tracing.TraceFileName);
			}

			set
			{
				this[_fileNameProperty] = value;
			}
		}

		/// <summary>
		/// Gets or sets the header text.
		/// </summary>
		[ConfigurationProperty(_headerProperty, IsRequired = false)]
		public string Header
		{
			get
			{
				return ((string)this[_headerProperty]);
			}

			set
			{
				this[_headerProperty] = value;
			}
		}

		/// <summary>
		/// Gets or sets the footer text.
		/// </summary>
		[ConfigurationProperty(_footerProperty, IsRequired = false)]
		public string Footer
		{
			get
			{
				return ((string)this[_footerProperty]);
			}

			set
			{
				this[_footerProperty] = value;
			}
		}

		/// <summary>
		/// Gets or sets the formatter name.
		/// </summary>
		/// <value>
		/// <para>The name of the default <see cref="ILogFormatter"/> used to htmlFormat a <see cref="LogEntry"/>.</para>
		/// <para>The <see cref="LogFormatterData.Name"/>.</para>
		/// </value>
		[ConfigurationProperty(_formatterNameProperty, IsRequired = false)]
		public string Formatter
		{
			get
			{
				return ((string)this[_formatterNameProperty]);
			}
			set
			{
				this[_formatterNameProperty] = value;
			}
		}
	}

	/// <summary>
	/// Builds instances of flat file trace listeners.
	/// </summary>
	public class FlatFileTraceListenerAssembler : TraceListenerAsssembler
	{

		/// <summary>
		/// <para>Constructs a <see cref="FlatFileTraceListenerAssembler"/> object.</para>
		/// </summary>
		public FlatFileTraceListenerAssembler()
		{ }

		/// <summary>
		/// <para>Assembles an instance of a <see cref="FlatFileTraceListener"/> based on the supplied <paramref name="objectConfiguration"/>.</para>
		/// </summary>
		/// <param name="context"><para>The <see cref="IBuilderContext"/> that represents the current building process.</para></param>
		/// <param name="objectConfiguration">
		/// <para>The <see cref="TraceListenerData"/> describing the object to build.</para>
		/// </param>
		/// <param name="configurationSource">
		/// <para>The <see cref="IConfigurationSource"/> that can be used to access configuration information.</para>
		/// </param>
		/// <param name="reflectionCache">
		/// <para>The <see cref="ConfigurationReflectionCache"/> to use.</para>
		/// </param>
		/// <returns><para>An instance of <see cref="FlatFileTraceListener"/>.</para></returns>
		public override TraceListener Assemble(IBuilderContext context, TraceListenerData objectConfiguration, IConfigurationSource configurationSource, ConfigurationReflectionCache reflectionCache)
		{
			// This direct cast throws InvalidCastException for any other TraceListenerData. The
			// AssemblerAttribute on FlatFileTraceListenerData is what routes that type to this
			// assembler.
			FlatFileTraceListenerData flatFileConfig = (FlatFileTraceListenerData)objectConfiguration;
			// The formatter is looked up by its configured name through the base assembler.
			// Formatter is not a required attribute, so the name can be unset here.
			ILogFormatter formatter = GetFormatter(context, flatFileConfig.Formatter, configurationSource, reflectionCache);
			// The listener reads FileName through the getter above, so any tracing file name is
			// applied when the listener is built. The file is fixed for that listener once it has
			// been built.
			FlatFileTraceListener listener =
				new FlatFileTraceListener(flatFileConfig.FileName, flatFileConfig.Header, flatFileConfig.Footer, formatter);
			return (listener);
		}
	}
}
