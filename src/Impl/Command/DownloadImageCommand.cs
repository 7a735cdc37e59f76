/*
 * Downloads the latest Bing image for the configured country, or a random one, and stores the
 * resulting name in the context, where an empty name means the image was unchanged.
 */
using BingPaper.Interfaces;
using BingPaper.Util;
using System;
using System.Linq;

namespace BingPaper.Impl.Command
{
    class DownloadImageCommand : ICommand
    {
        public void Run( ICommandContext context )
        {
            if ( context == null )
            {
                throw new ArgumentNullException( "context" );
            }

            var downloader = new ImageDownloader( context.Logger, context.ImageSavePath );

            // The context's current name serves as the previous name to compare against, and the
            // result replaces it.
            context.CurrentImageName = downloader.DownloadImage( context.CurrentImageName, GetCountryCode(context.Config));
        }

        string GetCountryCode( Config config )
        {
            if ( !config.RandomCountryCode )
            {
                return config.CountryCode;
            }

            var countryList = CountryListProvider.BingCountries;
            var random = new Random();


            // Next's upper bound is exclusive, so with 30 countries the index runs from 0 to 29.
            return countryList.ElementAt( random.Next( 0, countryList.Count())).Code;
        }
    }
}
