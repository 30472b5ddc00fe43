using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Dynamic;

using K3Daten;
using MITETOR.MarketingTool;

namespace K3Daten.Data.ContactAddressSelection
{
    /// <summary>
    /// Eine Sammlung von Kurs-Buchung- und Teilnehmerdatensätzen, die je nach Anforderung unterschiedlich präsentiert und exportiert werden kann.
    /// </summary>
    public class XpandoWorkbenchItem
	{
		private readonly Dictionary<string, Dictionary<string, object>> _addressFieldData;
		private readonly IDictionary<string, object> _xpandoDic;
		private readonly ExpandoObject _xpando;

		private readonly Dictionary<string, Dictionary<string, ItemWithCount>> _errors;
		private readonly Dictionary<string, ReadOnlyDictionary<string, ItemWithCount>> _errorsRoc;
		private int _errorCount;

		/// <summary>
		/// Every workbench item needs a relation; null throws ArgumentNullException.
		/// </summary>
		public XpandoWorkbenchItem(IParticipantBookingRelation teilnehmer)
		{
			this.ParticipantsRelation = teilnehmer ?? throw new ArgumentNullException(nameof(teilnehmer));
			_xpando = new ExpandoObject();
			_xpandoDic = _xpando;
			_addressFieldData = new Dictionary<string, Dictionary<string, object>>();
			_errors = new Dictionary<string, Dictionary<string, ItemWithCount>>();
			_errorsRoc = new Dictionary<string, ReadOnlyDictionary<string, ItemWithCount>>();
			// Read-only view over _errorsRoc, so callers see fields added later without getting
			// write access.
			this.Errors = new ReadOnlyDictionary<string, ReadOnlyDictionary<string, ItemWithCount>>(_errorsRoc);
			_errorCount = 0;
		}

		/// <summary>
		/// Die verwendete Teilnehmer/Buchung-Beziehung.
		/// </summary>
		public IParticipantBookingRelation ParticipantsRelation { get; }

		/// <summary>
		/// Eine Angabe von Feldern und Fehlertexten und -zahlen, die bei der Verarbeitung aufgetreten sind.
		/// </summary>
		public ReadOnlyDictionary<string, ReadOnlyDictionary<string, ItemWithCount>> Errors { get; }

		/// <summary>
		/// Liefert die Anzahl der aufgetretenen Fehler.
		/// </summary>
		// ReSharper disable once ConvertToAutoProperty
		public int ErrorCount =>  _errorCount;

		/// <summary>
		/// Prüft, ob Fehler aufgetreten sind.
		/// </summary>
		public bool HasErrors => !(_errorCount==0);

		/// <summary>
		/// Liefert, ggf. <c>null</c> falls nicht vorhanden, den Teilnehmer der angegebenen <see cref="TeilnehmerArt"/>.
		/// </summary>
		public tblTeilnehmer GetParticipant(TeilnehmerArt teilnehmerArt)
		{
			return this.ParticipantsRelation.GetParticipantOfKind(teilnehmerArt);
		}

		/// <summary>
		/// Liefert die Teilnehmer/Buchung-Beziehung als <see cref="ParticipantAndBooking"/>-Wrapper.
		/// </summary>
		public ParticipantAndBooking GetParticipantAndBooking(TeilnehmerArt teilnehmerArt)
		{
			return new ParticipantAndBooking(this.ParticipantsRelation.GetParticipantOfKind(teilnehmerArt), this.ParticipantsRelation.GetBookingRecord());
		}

		/// <summary>
		/// Liefert, ggf. <c>null</c> falls nicht vorhanden, den Kurs-Buchung.
		/// </summary>
		public tblTarifeTeilnehmer GetBooking()
		{
			return this.ParticipantsRelation.GetBookingRecord();
		}

		/// <summary>
		/// Liefert den Datenbestand als <see cref="ExpandoObject"/> mit extra Spalten, u.A. zusätzliche DataBound-Felder, je nach Marketing-Selektion.
		/// </summary>
		public ExpandoObject GetXpando(bool clearTempCaches)
		{
			// Clearing drops cached address data only; the expando values stay.
			if (clearTempCaches)
			{
				_addressFieldData.Clear();
			}
			return _xpando;
		}

		internal void SetXpandoValue(string fieldName, object value)
		{
			try
			{
				// Add throws on a duplicate or null field name; the error is counted instead of
				// stopping processing.
				_xpandoDic.Add(fieldName, value);
			}
			catch (Exception x)
			{
				try
				{
					if (String.IsNullOrWhiteSpace(fieldName))
					{
						// Gives a blank field name a readable key so its error can still be
						// grouped.
						fieldName = "<Fehler: Feldname undefiniert>";
					}
					Dictionary<string, ItemWithCount> fieldErrors;
					ItemWithCount messageCount;
					if (!_errors.TryGetValue(fieldName, out fieldErrors))
					{
						fieldErrors = new Dictionary<string, ItemWithCount>();
						// The read-only wrapper shares fieldErrors, so later message counts show
						// through Errors.
						var fieldErrorsRoc = new ReadOnlyDictionary<string, ItemWithCount>(fieldErrors);
						_errors.Add(fieldName, fieldErrors);
						_errorsRoc.Add(fieldName, fieldErrorsRoc);
					}
					if (!fieldErrors.TryGetValue(x.Message, out messageCount))
					{
						messageCount = new ItemWithCount(x.Message, 1);
						fieldErrors.Add(x.Message, messageCount);
					}
					else
					{
						messageCount.ChangeCount(1);
					}
				}
				finally
				{
					// Counted in finally, so even a failure while recording still raises
					// ErrorCount.
					_errorCount++;
				}
			}
		}

		internal object GetAdressFeldValue(TeilnehmerArt teilnehmerArt, string adressDbFieldName, string adressArt)
		{
			// Returns null without touching the cache when the relation holds no participant of
			// this kind.
			if (!this.ParticipantsRelation.HasParticipantOfKind(teilnehmerArt, false))
			{
				return null;
			}
			// The cache key combines participant kind and address kind, e.g.
			// "Teilnehmer|Hauptadresse", so each address is loaded once per item.
			var cacheKey = teilnehmerArt.ToString("G") + "|" + adressArt;
			Dictionary<string, object> adressFelder;
			if (!_addressFieldData.TryGetValue(cacheKey, out adressFelder))
			{
				adressFelder = this.ParticipantsRelation.GetParticipantOfKind(teilnehmerArt).GetAdressData(adressArt, KnownLiterals.DefaultKnownAddressFieldNames);
				_addressFieldData.Add(cacheKey, adressFelder);
			}
			if (adressFelder != null&&adressFelder.TryGetValue(adressDbFieldName,out object adressFeldValue))
			{
				return adressFeldValue;
			}
			return null;
		}
	}
}
