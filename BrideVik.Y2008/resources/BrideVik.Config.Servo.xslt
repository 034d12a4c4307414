<?xml version="1.0" encoding="utf-8"?>
<!-- The servo page: the state, and the form fields that HttpPostHandler reads. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" />
  <xsl:template match="/*">
    <html>
      <head><title>Servo</title></head>
      <body>
        <h1>Servo</h1>
        <table>
          <xsl:for-each select="//*[not(*)]">
            <tr><td><xsl:value-of select="local-name(..)" /></td><td><xsl:value-of select="local-name()" /></td><td><xsl:value-of select="." /></td></tr>
          </xsl:for-each>
        </table>
        <form method="post">
          Angle <input type="text" name="Angle" value="{*[local-name()='CurrentAngle']}" />
          <input type="submit" name="SetValues" value="Set" />
        </form>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
