<?xml version="1.0" encoding="utf-8"?>
<!-- The digital outputs page: the state, and the form fields that HttpPostHandler reads. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" />
  <xsl:template match="/*">
    <html>
      <head><title>Digital outputs</title></head>
      <body>
        <h1>Digital outputs</h1>
        <table>
          <xsl:for-each select="//*[not(*)]">
            <tr><td><xsl:value-of select="local-name(..)" /></td><td><xsl:value-of select="local-name()" /></td><td><xsl:value-of select="." /></td></tr>
          </xsl:for-each>
        </table>
        <form method="post">
          <input type="hidden" name="Action" value="FENROTECDigitalOutput" />
          <xsl:for-each select="*[local-name()='Sensors']/*">
            Output <xsl:value-of select="*[local-name()='HardwareIdentifier']" />
            <input type="text" name="output_set_{position()}" value="{*[local-name()='RawMeasurement']}" />
            <input type="submit" name="button_set_{position()}" value="Set" />
          </xsl:for-each>
          <input type="submit" name="SetOutput" value="Set all" />
        </form>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
